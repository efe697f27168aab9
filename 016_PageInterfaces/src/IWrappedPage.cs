/*
 * Declares page operations for applying, resetting or cancelling changes, with validity queries.
 */
namespace PageInterfaces
{
    public interface IWrappedPage
    {
        void Apply();

        void Reset();

        void CancelChanges();

        bool IsApplyValid();

        bool IsResetValid();

        bool ShowSidePage();
    }
}
