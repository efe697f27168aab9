/*
 * Names the steps an automatic detection sequence can be in, as plain enum values.
 */
using System.Windows.Forms;
using Ixmebex.HubHelper;
using HubComms;
using A5Wrapper;
using System.IO.Ports;

namespace HubConfig
{
    enum AutoDetectState
    {
        /// <summary>
        /// Being first and unnumbered, eNONE is 0, the default of any unset field of this type.
        /// </summary>
        eNONE,
        eCONNECT,
        eCMD_MODE_SENT,
        eCONNECTING,
        eAUTODETECT_FAILED,
        eLODESTAR_FOUND,
        eLODESTAR_IN_BOOTLOADER_MODE,
        eLODESTAR_PORT_DETECTED,
        eOP_LIST_SENT,
        eLODESTAR_OP_LIST_MATCHES,
        ePORT_CMD_SENT,
        eENTER_CMD_MODE,
        ePORT_CONNECTED,
        eNEXT_PORT_SETTINGS
    };
}
