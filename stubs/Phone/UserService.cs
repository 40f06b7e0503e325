// Stand-in for the sign-in service: no identity provider can be reached here, so signing in
// succeeds at once and lasts while the app runs.
using System.Threading.Tasks;
using DalteMex.SmartCard.Services;

namespace DalteMex.SmartCard.Phone
{
    class UserService : IUserService
    {
        private bool signedIn;

        public Task<bool> IsAuthenticatedAsync() => Task.FromResult(signedIn);

        public Task SignInAsync()
        {
            signedIn = true;
            return Task.CompletedTask;
        }
    }
}
