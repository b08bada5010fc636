/*
 * Enumerations used by ProgramTools: the kind of session, its outcome, the tone family, and the
 * protocol steps its loops move through.
 */
using System.Windows.Forms;

namespace MELLATIA
{
    public enum PROGRAM_TYPE
    {
        READ = 0,
        WRITE,
        WRITE_IMG,
    };
    /// <summary>
    /// PWD_ERROR comes only from the password check during the handshake, and DoIt passes it
    /// straight to the caller.
    /// </summary>
    public enum PROGRAM_RESULT
    {
        PWD_ERROR = 0,
        FAILURE,
        SUCCESS,
    };
    public enum SUBAUDIO_TYPE
    {
        CTCSS = 0,
        CDCSS,
    };
    public enum PROGRAM_STEP
    {
        HANDSHAKE_1 = 0,
        HANDSHAKE_2,
        HANDSHAKE_3,
        HANDSHAKE_4,
        HANDSHAKE_5,
        HANDSHAKE_6,
        CHECKPWD,
        READ_1,
        READ_2,
        READ_3,
        WRITE_1,
        WRITE_2,
        WRITE_3,
        SNED_ENCRY_SYMBOL1,
        SNED_ENCRY_SYMBOL2,
    };
}
