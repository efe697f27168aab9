/*
 * Lifecycle contract: reset, shutdown, readiness check and suspend permission request.
 */
namespace Ixmebex.IBase
{
    public interface InterfaceBase
    {
        void Reset();

        void Shutdown();

        bool IsReady();

        void RequestPermissionToSuspend();
    }
}
