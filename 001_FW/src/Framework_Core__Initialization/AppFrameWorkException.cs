/*
 * Defines two exception types that only pass a message to Exception; being distinct types lets
 * catch blocks separate them.
 */
using System;
namespace AppFrameWork
{
    public class AppFrameworkException: Exception
    {
        public AppFrameworkException(string strException):base(strException )
        {
           }
    }
    public class AppFrameworkUserStopException : Exception
    {
        public AppFrameworkUserStopException(string strException): base(strException)
        {
        }
    }
}
