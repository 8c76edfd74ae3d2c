using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Xunit;

namespace Enterprise.Tests.WinControls
{
    public class ThemedControlsTests
    {
        [Fact]
        public void ThemedWindowsOpen()
        {
            UiThread.Run(() =>
            {
                // The shadow check must not call the Windows-only DWM library on this host.
                using (FlatDefaultBase main = new FlatDefaultBase() { Text = "标签打印" })
                using (FlatMaskBase dialog = new FlatMaskBase())
                {
                    main.Show();
                    dialog.Show();
                    Application.DoEvents();
                    Assert.True(main.Visible && dialog.Visible);
                    Assert.NotNull(dialog.contentPanel);
                }
            });
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void EnterOnAFlatButtonActsAsAClickOnlyWhenAskedTo(bool _callMouseDown, int _expected)
        {
            UiThread.Run(() =>
            {
                using (Form form = new Form())
                {
                    ButtonEx button = new ButtonEx() { IsCallMouseDownWhenEnter = _callMouseDown };
                    form.Controls.Add(button);
                    form.Show();
                    int downs = 0;
                    button.MouseDown += (s, e) => downs++;
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(button, new object[] { new KeyEventArgs(Keys.Return) });
                    Assert.Equal(_expected, downs);
                }
            });
        }
    }
}
