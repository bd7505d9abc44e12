/*
 * Lets view models show information, question, warning and error message boxes through an
 * interface and get back the MessageBoxResult the user chose.
 */
using System.Windows;

namespace ExtLibrary.Services
{
    /// <summary>
    /// Shows message boxes from view models.
    /// </summary>
    public interface IMessageService
    {
        MessageBoxResult ShowInformation(string text);
        MessageBoxResult ShowInformation(string format, params object[] args);
        /// <summary>
        /// cancelButton comes before the params arguments in the format overload, since a params
        /// parameter must be last.
        /// </summary>
        MessageBoxResult ShowQuestion(string text, bool cancelButton);
        MessageBoxResult ShowQuestion(string format, bool cancelButton, params object[] args);
        MessageBoxResult ShowExclamation(string text);
        MessageBoxResult ShowExclamation(string format, params object[] args);
        MessageBoxResult ShowError(string text);
        MessageBoxResult ShowError(string format, params object[] args);
    }
}
