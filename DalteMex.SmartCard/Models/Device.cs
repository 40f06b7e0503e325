/*
 * Holds a reader's Id, passed when navigating and authenticating, and its shown Name.
 */
namespace DalteMex.SmartCard.Models
{
    /// <summary>A smart-card reader.</summary>
    public class Device
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;
    }
}
