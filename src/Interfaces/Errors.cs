using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// Driver result codes. Every spelling of success is 0; each failure has its own value.
    /// </summary>
    public enum Errors
    {
        NoError = 0,
        NO_ERROR = 0,
        Success = 0,
        NO_ERRORS = 0,
        ERR_NONE = 0,
        AGInstrumentErrorNoError = 0,
        no_error = 0,
        ETMS_SUCCESS = 0,
        MC_ALL_OK = 0,
        None = 0,
        noErr = 0,
        none = 0,
        ComError = 1,
        OperationNotCompleted = 2,
        VendorError = 3,
        InvalidParameterError = 4
    }
}
