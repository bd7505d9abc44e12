/*
 * Implements IMessageService by delegating each call to the static MsgBox method of the same name
 * and returning its MessageBoxResult, so callers can depend on the interface instead of the static
 * class.
 */
using System.Windows;

namespace ExtLibrary.Services.Internal
{
    internal class MessageService : IMessageService
    {
        #region IMessageService members
        public MessageBoxResult ShowInformation(string text)
        {
            return MsgBox.ShowInformation(text);
        }
        /// <summary>
        /// Format and arguments go to MsgBox as given; this layer does no formatting of its own.
        /// </summary>
        public MessageBoxResult ShowInformation(string format, params object[] args)
        {
            return MsgBox.ShowInformation(format, args);
        }
        public MessageBoxResult ShowQuestion(string text, bool cancelButton)
        {
            return MsgBox.ShowQuestion(text, cancelButton);
        }
        /// <summary>
        /// cancelButton sits before the params array because a params parameter must come last.
        /// </summary>
        public MessageBoxResult ShowQuestion(string format, bool cancelButton, params object[] args)
        {
            return MsgBox.ShowQuestion(format, cancelButton, args);
        }
        public MessageBoxResult ShowExclamation(string text)
        {
            return MsgBox.ShowExclamation(text);
        }
        public MessageBoxResult ShowExclamation(string format, params object[] args)
        {
            return MsgBox.ShowExclamation(format, args);
        }
        public MessageBoxResult ShowError(string text)
        {
            return MsgBox.ShowError(text);
        }
        public MessageBoxResult ShowError(string format, params object[] args)
        {
            return MsgBox.ShowError(format, args);
        }
        #endregion
    }
}
