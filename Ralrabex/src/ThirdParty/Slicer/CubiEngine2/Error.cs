/*
 * Carries an ArcusSocket error to its listeners as a code and a message, both fixed at
 * construction and read through the two getters.
 */
using System;

namespace Ralrabex.ThirdParty.Slicer.CubiEngine2
{
    /// <summary>
    /// An error of the Arcus socket, handed to its listeners.
    /// </summary>
    public class Error
    {
        public enum ErrorCode
        {
            /// <summary>
            /// First member, so it is the default value of ErrorCode; ArcusSocket's ReportError
            /// calls never pass it.
            /// </summary>
            UnknownError,
            BindFailedError,
            AcceptFailedError,
            SendFailedError,
            ReceiveFailedError,
            UnknownMessageTypeError,
            ParseFailedError,
            ConnectionResetError,
            InvalidStateError,
        }

        private readonly ErrorCode m_Code;
        private readonly String m_Message;

        public Error(ErrorCode eCode, String strMessage)
        {
            m_Code = eCode;
            m_Message = strMessage;
        }

        public ErrorCode getErrorCode()
        {
            return m_Code;
        }

        public String getErrorMessage()
        {
            return m_Message;
        }
    }
}
