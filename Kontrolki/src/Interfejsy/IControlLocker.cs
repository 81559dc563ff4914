/*
 * Contract for an object that locks its controls on request.
 */
namespace Kontrolki.Interfejsy
{
    public interface IControlLocker
    {
        void LockControls();
    }
}
