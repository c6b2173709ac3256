/*
 * An exception type that carries its own level and message fields; the parameterless form starts
 * at NO_ERROR with an empty string, and neither constructor passes the message to the base
 * Exception.
 */
using System;
using System.Runtime;

namespace AppFrameWork {

	public class ErrorHandler : Exception {

		private string m_ErrorString;
		private ErrorLevel m_ErrorLevel;

		public ErrorLevel ErrorLevel {
			get { return m_ErrorLevel; }
			set { m_ErrorLevel = value; }
		}
		public string ErrorString {
			get { return m_ErrorString; }
			set { m_ErrorString = value; }
		}

		public ErrorHandler()
			: base() {

			m_ErrorLevel = AppFrameWork.ErrorLevel.NO_ERROR;
			m_ErrorString = "";
		}
		public ErrorHandler(ErrorLevel errLevel, string errMsg) {
			m_ErrorLevel = errLevel;
			m_ErrorString = errMsg;
		}
	}

}
