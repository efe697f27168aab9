/*
 * Settings shared by every port kind: name, stream format, and logging options (enable, file
 * suffix, flags, period). IsType takes a StreamFormat and UpdateDetails takes another IPortConfig;
 * both return bool.
 */
namespace HubComms
{
    public interface IPortConfig
    {
        string GetName();
        void SetName(string s);

        StreamFormat GetFormat();
        void SetFormat(StreamFormat sf);

        bool GetLogging();
        void SetLogging(bool b);

        string GetLogSuffix();
        void SetLogSuffix(string s);

        int GetLogFlags();
        void SetLogFlags(int f);

        ushort GetLogPeriod();
        void SetLogPeriod(ushort nPeriod);
        
        bool IsType(StreamFormat sf);

        bool UpdateDetails(IPortConfig pc);
    }
}
