/*
 * Sign-in contract; the login command awaits SignInAsync before moving on.
 */
using System.Threading.Tasks;

namespace DalteMex.SmartCard.Services
{
    public interface IUserService
    {
        Task<bool> IsAuthenticatedAsync();

        Task SignInAsync();
    }
}
