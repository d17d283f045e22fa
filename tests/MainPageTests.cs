/*
 * Drives the app's main page through the stub frame and buttons. xUnit builds a new class instance
 * per test, so each test gets a fresh App whose frame goes straight to MainPage.xaml. It then taps
 * buttons found by their x:Name and reads the board back from the page's TextBlocks. Current,
 * Cells and Shown read the page again on every use, so they always see the latest tap. DrawAll is
 * the shared check that a full round draws 1 to 75 once each and then disables Weiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using jalvaTec;
using Xunit;

namespace Tests
{
    // The app as the phone joins it: App created, its frame navigated to the page, then taps.
    public class MainPageTests
    {
        readonly MainPage page;

        public MainPageTests()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            page = (MainPage)app.RootFrame.Content;
        }

        Button Find(string name) => (Button)page.FindName(name);

        string Current => ((TextBlock)page.FindName("tbCurrent")).Text;

        // The board's cells: every TextBlock of ContentPanel but tbCurrent.
        IEnumerable<TextBlock> Cells => ((Grid)page.FindName("ContentPanel")).Children.OfType<TextBlock>().Skip(1);

        /// <summary>
        /// Only visible cells count, and each must hold an integer: a visible cell that is empty or
        /// holds a letter makes int.Parse throw and fails the test.
        /// </summary>
        List<int> Shown => Cells.Where(c => c.Visibility == Visibility.Visible).Select(c => int.Parse(c.Text)).ToList();

        // Taps Weiter 75 times: each draw is new, shown with its column letter and on the board alone
        // beside the earlier ones; then Weiter is disabled.
        void DrawAll()
        {
            HashSet<int> drawn = new HashSet<int>();
            for (int draw = 1; draw <= 75; draw++)
            {
                Find("btnNext").Tap();
                // Current is a column letter followed by the number, so dropping the first
                // character leaves the number; "N31" gives 31.
                int number = int.Parse(Current.Substring(1));
                Assert.True(drawn.Add(number), "drawn twice: " + number);
                // Each column is 15 numbers wide: 31 gives (31 - 1) / 15 = 2, the letter N, so the
                // text must read "N31".
                Assert.Equal("BINGO"[(number - 1) / 15] + number.ToString(), Current);
                Assert.Equal(drawn.OrderBy(n => n), Shown.OrderBy(n => n));
            }
            Assert.Equal(Enumerable.Range(1, 75), drawn.OrderBy(n => n));
            Assert.False(Find("btnNext").IsEnabled);
        }

        [Fact]
        public void TheManifestsPageStartsAsTheRootVisual()
        {
            // Start reads WMAppManifest.xml from beside the App assembly, so this test also needs
            // that file copied next to the test output.
            App app = Example.Program.Start();
            Assert.Same(app.RootFrame, app.RootVisual);
            MainPage shown = Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.True(((Button)shown.FindName("btnNew")).IsEnabled);
            Assert.False(((Button)shown.FindName("btnNext")).IsEnabled);
        }

        [Fact]
        public void StartEnablesWeiterOnAnEmptyBoard()
        {
            // Weiter starts disabled, and Tap clicks only an enabled button, so this tap does
            // nothing and no number appears.
            Find("btnNext").Tap();
            Assert.Equal("", Current);
            Assert.Equal(75, Cells.Count());

            Find("btnNew").Tap();
            Assert.Equal("Neustart", Find("btnNew").Content);
            Assert.True(Find("btnNext").IsEnabled);
            Assert.Empty(Shown);
        }

        [Fact]
        public void WeiterDrawsEachNumberOnceAndShowsIt()
        {
            Find("btnNew").Tap();
            DrawAll();
        }

        [Fact]
        public void NeustartHidesTheBoardAndDrawsAllAgain()
        {
            Find("btnNew").Tap();
            for (int draw = 0; draw < 10; draw++)
            {
                Find("btnNext").Tap();
            }
            Find("btnNew").Tap();
            Assert.Empty(Shown);
            DrawAll();
        }
    }
}
