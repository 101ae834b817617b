/*
 * Provides one static method that takes a message string and an exception.
 */
namespace NorvoTo.LogSheet_2_0.Manager.Exceptions
{
    public static class ErrorReporter
    {
        public static void Report(string errorMessage, System.Exception ex)
        {
        }
    }
}
