/*
 * A 75-number bingo caller. The numbers list records which values have been drawn, and it is
 * shared by CleanUp, Generate and the two click handlers. Clicking Next draws an undrawn value,
 * shows it with its column letter and reveals the matching number text block on the board.
 * Clicking New hides the board's number text blocks again, empties the list and re-enables Next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Notification;
using System.IO.IsolatedStorage;
using System.Windows.Controls.Primitives;
using Microsoft.Phone.Shell;

namespace jalvaTec
{  
    public partial class MainPage : PhoneApplicationPage
    {
        // List of numers already drawd
        List<int> numbers = new List<int>();
        /// <summary>
        /// Used only for its type: its GetType() picks out the TextBlock children of ContentPanel.
        /// </summary>
        TextBlock comparer = new TextBlock();
        Random random = new Random();
        // Constructor
        public MainPage()
        {            
            InitializeComponent();
        }

        // clean up when new clicked
        private void CleanUp()
        {
            numbers = new List<int>();
            for (int x = 1; x <= 75; x++)
            {
                numbers.Add(x);
            }

            foreach (UIElement e in ContentPanel.Children)
            {
                if (e.GetType() == comparer.GetType())
                {
                    TextBlock t = (TextBlock)e;
                    // Text blocks whose text isn't an integer make Parse throw, and the empty
                    // catch skips them, so labels stay visible.
                    try
                    {
                        int convert = int.Parse(t.Text);
                        foreach (int number in numbers)
                        {
                            if (convert.Equals(number))
                            {
                                t.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // It must end empty, because Generate treats every value in the list as already drawn.
            numbers = new List<int>();
        }

        // generate a number between minValue and maxValue that was not drawn yet
        private int Generate(int minValue, int maxValue)
        {
            // Random.Next excludes its upper bound, so adding one makes maxValue inclusive:
            // Generate(1, 75) calls Next(1, 76).
            maxValue = maxValue + 1;
            int newValue = 0;
            bool unique = false;
            // This repeats until an undrawn value comes up, so it must not be called once every
            // value in the range is taken; btnNext_Click disables Next at 75.
            do
            {
                newValue = random.Next(minValue, maxValue);
                if (numbers.Contains(newValue) == false)
                {
                    numbers.Add(newValue);
                    unique = true;
                }
            } while (unique == false);

            // sort it ...
            numbers.Sort();

            return newValue;
        }

        //Build Numbers into UI Linear Control
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            int generateNumber = Generate(1, 75);
            string placement = "";
            // Each letter covers 15 numbers. For example, 52 is above 45 but not above 60, so it
            // gets "G".
            if (generateNumber > 60)
            {
                placement = "O";
            }
            else if (generateNumber > 45)
            {
                placement = "G";
            }
            else if (generateNumber > 30)
            {
                placement = "N";
            }
            else if (generateNumber > 15)
            {
                placement = "I";
            }
            else
            {
                placement = "B";
            }

            // {1} is the letter and {0} the number, so the letter comes first, as in "G52".
            tbCurrent.Text = String.Format("{1}{0}", generateNumber, placement);

            // reveal Element ...
            foreach (UIElement element in ContentPanel.Children)
            {
                if (element.GetType() == comparer.GetType())
                {
                    TextBlock t = (TextBlock)element;
                    try
                    {
                        int convert = int.Parse(t.Text);
                        if (convert.Equals(generateNumber))
                        {                                                                                 
                            t.Visibility = System.Windows.Visibility.Visible;
                            break;
                        }
                    }
                    catch(Exception)
                    {
                    }
                }
            }

            // all draw ?
            if(numbers.Count == 75)
            {
                // After 75 draws no value remains, so Next must not reach Generate again.
                btnNext.IsEnabled = false;
            }
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            btnNew.Content = "Neustart";
            btnNext.IsEnabled = true;
        }
    }
}
