// Stand-in for the error types of NI VeriStand's NationalInstruments.VeriStand assembly (not available here);
// written from their callers in src/. Negative codes are errors, positive codes warnings, 0 no error.
using System;

namespace NationalInstruments.VeriStand
{
    public enum ErrorCode
    {
        NoError = 0,
        AddSucceedWithWarning = 307600,
        UnspecifiedError = -307600,
        AddFailed = -307601,
        AddFlexRayPortNullParameter = -307602,
        AliasCannotBeNull = -307603,
        ArgumentNullError = -307604,
        DAQDeviceNotFound = -307605,
        DuplicateNameOrGUID = -307606,
        FileNotFound = -307607,
        InvalidArgument = -307608,
        InvalidDuplicateParams = -307609,
        InvalidNameError = -307610,
        InvalidOperation = -307611,
        InvalidParameter = -307612,
        InvalidSystemDefinitionParameter = -307613,
        LabVIEWInvalidDataInOut = -307614,
        ModelExceptionImportModel = -307615,
        NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull = -307616,
        NullInput = -307617,
        NullReference = -307618,
        NullReferenceError = -307619,
        SDFModel_AddParameterFailure = -307620,
        SectionNotFound = -307621,
        SetDataSourceChannelDimensionMismatch = -307622,
        SetDataSourceDestinationNodeIsAlreadaWriteable = -307623,
        SetDataSourceSourceNodeMustBeReadable = -307624,
        UnexpectedPropertyType = -307625,
        UnspecifiedDefinitionException = -307626,
        UtilityCallNotCalledFromUsrWindow = -307627,
        UtilityPropertyNoPropertyInterfaceSet = -307628,
        VariableNameConflictError = -307629,
        VeriStandSysDefAPIInternalError = -307630,
        ElementAlreadyExists = -307631,
        NodeNotFound = -307632,
    }

    public static class ErrorCodes
    {
        public const int ELEMENT_ALREADY_EXISTS = (int)ErrorCode.ElementAlreadyExists;
        public const int INVALID_SIZE = -307633;
    }

    public class Error
    {
        public static readonly ErrorCode ArgError = ErrorCode.InvalidArgument;
        public static readonly ErrorCode COMMON_ERROR_CODE = ErrorCode.UnspecifiedError;

        public static Error NoError { get { return new Error(ErrorCode.NoError, string.Empty); } }

        public int Code { get; private set; }
        public string Message { get; private set; }
        public bool IsError { get { return Code < 0; } }

        public Error(long code, string message)
        {
            Code = (int)code;
            Message = message ?? string.Empty;
        }

        public Error(ErrorCode code, string message) : this((long)code, message) { }

        public Error(ErrorCode code) : this(code, code.ToString()) { }

        public Error(Exception exception)
            : this(exception is VeriStandException ? ((VeriStandException)exception).Error.Code : (int)ErrorCode.UnspecifiedError,
                   exception is VeriStandException ? ((VeriStandException)exception).Error.Message : exception.Message) { }

        public void ThrowIfError()
        {
            if (IsError)
            {
                throw new VeriStandException(this);
            }
        }

        /// <summary>The first error of the two, else the left one.</summary>
        public static Error operator |(Error left, Error right)
        {
            return (left == null || (!left.IsError && right != null && right.IsError)) ? right : left;
        }

        public override string ToString()
        {
            return string.Format("NI VeriStand Error {0}: {1}", Code, Message);
        }
    }

    public class VeriStandException : Exception
    {
        public Error Error { get; private set; }

        public VeriStandException(Error error) : base(error.Message)
        {
            Error = error;
        }

        public VeriStandException(ErrorCode code) : this(new Error(code)) { }

        public VeriStandException(ErrorCode code, string message) : this(new Error(code, message)) { }
    }
}
