/*
 * A trigger action that runs an ICommand when its trigger fires and keeps the attached element's
 * IsEnabled in step with the command's CanExecute. Setting Command moves the CanExecuteChanged
 * subscription from the old command to the new one. A new Command, a new Parameter and every
 * CanExecuteChanged raise all end in UpdateCanExecute. Enabling waits until the action is attached
 * and AssociatedObject is set.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace ExtLibrary
{
    public class CommandAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
			"Command", typeof (ICommand), typeof (CommandAction), 
			new PropertyMetadata(OnCommandChanged));

        public static readonly DependencyProperty ParameterProperty = DependencyProperty.Register(
            "Parameter", typeof (object), typeof (CommandAction), 
            new PropertyMetadata(OnParameterChanged));

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public object Parameter
        {
            get { return GetValue(ParameterProperty); }
            set { SetValue(ParameterProperty, value); }
        }

        /// <summary>
        /// Invokes the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        protected override void Invoke(object param)
        {
            // The check always uses Parameter, even when it is null, while Execute falls back to
            // the trigger's argument. For example, with Parameter null and a trigger passing event
            // args, this calls CanExecute(null) and then Execute(args).
            if (Command != null && Command.CanExecute(Parameter))
            {
                Command.Execute(Parameter ?? param);
            }
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
			var action = d as CommandAction;
            if (action == null)
            {
                return;
            }

            // The old command is unhooked first, so the action stops reacting to a command it no
            // longer holds.
            if (e.OldValue != null)
            {
                ((ICommand)e.OldValue).CanExecuteChanged -= action.OnCanExecuteChanged;
            }

            if (e.NewValue != null)
            {
                ((ICommand)e.NewValue).CanExecuteChanged += action.OnCanExecuteChanged;
            }

            // Refreshes IsEnabled at once rather than waiting for the next CanExecuteChanged.
            action.UpdateCanExecute();
        }

        private static void OnParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
			var action = d as CommandAction;
            if (action == null)
            {
                return;
            }

            action.UpdateCanExecute();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        private void UpdateCanExecute()
        {
            // Before attachment AssociatedObject is null, so nothing changes. A null Command
            // leaves IsEnabled as it was.
            if (Command == null || AssociatedObject == null)
            {
                return;
            }

            AssociatedObject.IsEnabled = Command.CanExecute(Parameter);
        }
    }
}
