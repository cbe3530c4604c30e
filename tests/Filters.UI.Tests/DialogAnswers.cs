using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Filters.UI.Tests
{
    /// <summary>
    /// Answers the modal windows (dialogs, message boxes) the next actions open, in order, as a user would; keeps the
    /// title of each window it answered.
    /// </summary>
    internal sealed class DialogAnswers : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly Timer _timer = new Timer { Interval = 100 };
        private Form _current;

        public DialogAnswers(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += (sender, e) => AnswerTopWindow();
            _timer.Start();
        }

        public List<string> Titles { get; } = new List<string>();

        public static Action<Form> Press(string buttonText) => form => Press(form, buttonText);

        public static void Press(Form form, string buttonText) =>
            All(form).OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == buttonText).PerformClick();

        public static Action<Form> Type(string controlName, string text, string buttonText) => form =>
        {
            All(form).First(c => c.Name == controlName).Text = text;
            Press(form, buttonText);
        };

        private static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        private void AnswerTopWindow()
        {
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (top == null || _answers.Count == 0 || (top == _current && _current.Visible))
            {
                return;
            }
            _current = top;
            Titles.Add(top.Text);
            // Answered after this tick: a window the answer opens runs its own loop, in which the timer ticks again.
            var answer = _answers.Dequeue();
            top.BeginInvoke(new Action(() => answer(top)));
        }

        public void Dispose() => _timer.Dispose();
    }
}
