/*
 * Contract for an object whose state round-trips through XML strings: SaveToXML produces text that
 * LoadFromXML or UpdateFromXML take back, and Start/Finish hook pairs bracket job loading and
 * save-as.
 */
using Ixmebex.Generic.DataTypes.Primitives;

namespace Ixmebex
{
    /// <summary>
    /// An object whose data is archived within a job
    /// </summary>
    public interface IArchive
    {
        string ArchiveName { get; }

        void Close();

        void New(string sXMLInstallationData);

        void New();

        string SaveToXML();

        void LoadFromXML(string sXMLJobData);

        void UpdateFromXML(string sXMLJobData);

        string GetTemplateData();

        void SetAsTemplate(bool bTemplate);

        bool ContainsTemplateData();

        void JobStartLoading(string sJobName);

        void JobFinishLoading(string sJobName);

        void NewJobStartLoading(string sJobName);

        void NewJobFinishLoading(string sJobName);

        void JobSaveAsStart(string sJobName);

        void JobSaveAsFinish(string sJobName);

        /// <summary>
        /// The handler given here receives a whole list of EventArgs in one call, not one event at
        /// a time.
        /// </summary>
        void SubscribeToJobUpdateSaveRequest(BaseSuperDelegate JobSaveRequestDelegate);

        void UnSubscribeToJobUpdateSaveRequest(BaseSuperDelegate JobSaveRequestDelegate);
    }
}
