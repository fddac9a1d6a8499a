/*
 * Yes-or-no popup whose buttons either record an answer or run a task the caller supplies. With no
 * task set, a button stores Answer and closes the popup. With a task, it awaits the task and
 * closes only if the matching Close flag is true, which is the default. CancelText and ProceedText
 * start empty and raise change notifications when set.
 */
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{

    public class PopupWithQuestionViewModel : BasePopupViewModelBase
    {
        #region Properties

        private string _cancelText;
        private string _proceedText;

        public override string PageAnalytics => "Popup Yes or No View";

        public Func<Task> NoTask { get; set; }

        public Func<Task> YesTask { get; set; }

        /// <summary>
        /// Set to false to leave the popup open after NoTask completes.
        /// </summary>
        public bool CloseOnNoTask { get; set; } = true;

        public bool CloseOnYesTask { get; set; } = true;

        public PopupWithQuestionViewModel()
        {
            _cancelText = string.Empty;
            _proceedText = string.Empty;
        }

        public string CancelText
        {
            get => _cancelText;
            set => this.RaiseAndSetIfChanged(ref _cancelText, value);
        }

        public string ProceedText
        {
            get => _proceedText;
            set => this.RaiseAndSetIfChanged(ref _proceedText, value);
        }

        #endregion

        #region Methods

        public ICommand YesCommand =>
            new Command(async () =>
            {
                if (YesTask == null)
                {
                    Answer = true;
                    CloseCommand.Execute(null);
                }
                else
                {
                    // When a task is supplied, Answer is not set, so the caller learns the choice
                    // only from which task ran.
                    await YesTask.Invoke();
                    if (CloseOnYesTask)
                    {
                        CloseCommand.Execute(null);
                    }
                }
            });

        public ICommand NoCommand =>
            new Command(async () =>
            {
                if (NoTask == null)
                {
                    Answer = false;
                    CloseCommand.Execute(null);
                }
                else
                {
                    // As with YesCommand, the popup closes only after the awaited task finishes.
                    await NoTask.Invoke();
                    if (CloseOnNoTask)
                    {
                        CloseCommand.Execute(null);
                    }
                }
            });
        #endregion
    }
}
