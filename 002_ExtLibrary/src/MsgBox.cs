/*
 * Static helpers that show a MessageBox captioned with the application's resource assembly name.
 * Each kind (information, question, exclamation, error) has a plain-text overload and a
 * format-with-arguments overload that formats and then delegates to it.
 */
using System.Windows;

namespace ExtLibrary
{
	public static class MsgBox
    {
        /// <summary>
        /// The caption is read once, when the class is first used.
        /// </summary>
        static string appName = Application.ResourceAssembly.GetName().Name;

        public static MessageBoxResult ShowInformation(string text)
        {
            return MessageBox.Show(text, appName, MessageBoxButton.OK, MessageBoxImage.Asterisk); 
        }

        /// <summary>
        /// string.Format throws FormatException when the format refers to more arguments than were
        /// passed.
        /// </summary>
        public static MessageBoxResult ShowInformation(string format, params object[] args) 
        {
            return ShowInformation(string.Format(format, args));
        }

        public static MessageBoxResult ShowQuestion(string text, bool cancelButton)
        {
            // cancelButton chooses between YesNoCancel and YesNo, so callers must also handle a
            // Cancel result when it is true.
            return MessageBox.Show(text, appName, cancelButton ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo,
                                   MessageBoxImage.Question);
        }

        /// <summary>
        /// cancelButton comes before args so that the params array takes every remaining argument.
        /// </summary>
        public static MessageBoxResult ShowQuestion(string format, bool cancelButton, params object[] args)
        {
            return ShowQuestion(string.Format(format, args), cancelButton);
        }

        public static MessageBoxResult ShowExclamation(string text)
        {
            return MessageBox.Show(text, appName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        public static MessageBoxResult ShowExclamation(string format, params object[] args)
        {
            return ShowExclamation(string.Format(format, args));
        }

        public static MessageBoxResult ShowError(string text)
        {
            return MessageBox.Show(text, appName, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        public static MessageBoxResult ShowError(string format, params object[] args)
        {
            return ShowError(string.Format(format, args));
        }
    }
}
