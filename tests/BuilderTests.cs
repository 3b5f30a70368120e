/*
 * Drives the site builder through Play: each test types into inputs, clicks by canvas path and
 * reads back the trees that show commands print. Play.Shows cuts the output so that s[i] is the
 * i-th show, with its echo first. A show that prints only its echo means the object is hidden. The
 * assertions match the Green and Grey colour text, and Count proves that exactly one choice is
 * highlighted.
 */
using System.Linq;
using System.Text.RegularExpressions;

using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 2 to 5: the site builder of scene 1, played through the host.
    /// </summary>
    public class BuilderTests
    {
        /// <summary>
        /// Colour text printed for a highlighted choice or a usable action button. Grey is printed
        /// for the action while it stays locked and for a choice that is no longer selected.
        /// </summary>
        const string Green = "color:68,133,38,255";
        const string Grey = "color:70,77,67,255";

        /// <summary>
        /// Counts literal, non-overlapping matches. Regex.Escape keeps characters such as '.' and
        /// '(' in a pattern from acting as regex syntax.
        /// </summary>
        static int Count(string text, string pattern)
        {
            return Regex.Matches(text, Regex.Escape(pattern)).Count;
        }

        [Fact]
        public void DomainKeepsLowerCaseLettersOffersFifteenExtensionsAndUnlocksAtThreeLetters()
        {
            // Typed text is filtered as it arrives: "A1b" becomes "ab" and "Sh0p-X!" becomes
            // "shpx". Letters are kept and lower-cased, and digits and punctuation are dropped.
            string[] s = Play.Shows(new Play().Run(
                "show Canvas/1/2", "show Canvas/4",
                "type Canvas/1/1 A1b", "show Canvas/1/1", "show Canvas/4", "click Canvas/4", "show Canvas/2",
                "type Canvas/1/1 Sh0p-X!", "show Canvas/1/1", "show Canvas/3/1/1", "show Canvas/4",
                "click Canvas/1/2/2", "show Canvas/1/2", "show Canvas/3/1/1"));

            // The extension list has fifteen entries, and only entry 0 (".com") is highlighted.
            // The action is Grey before anything is typed.
            Assert.Equal(15, Count(s[0], "DomainElement"));
            Assert.Equal(1, Count(s[0], Green));
            Assert.Contains("0 DomainElement(Clone) image:- " + Green + " outline:255,255,255,255 button\n    0 Label text:\".com\"", s[0]);
            Assert.Contains("Action image:- " + Grey, s[1]);

            // Two letters are not enough: the action stays Grey, the click on it changes nothing,
            // and Canvas/2 prints only its echo, so it is still hidden.
            Assert.Contains("input:\"ab\"", s[2]);
            Assert.Contains("Action image:- " + Grey, s[3]);
            Assert.Equal("show Canvas/2", s[4]);

            // Four letters unlock the action, and the preview shows the filtered name with the
            // default extension.
            Assert.Contains("input:\"shpx\"", s[5]);
            Assert.Contains("Domain text:\"https://shpx.com\"", s[6]);
            Assert.Contains("Action image:- " + Green, s[7]);

            // Clicking entry 2 moves the single highlight from entry 0 to ".org", and the domain
            // preview follows.
            Assert.Equal(1, Count(s[8], Green));
            Assert.Contains("2 DomainElement(Clone) image:- " + Green + " outline:255,255,255,255 button\n    0 Label text:\".org\"", s[8]);
            Assert.Contains("0 DomainElement(Clone) image:- " + Grey, s[8]);
            Assert.Contains("Domain text:\"https://shpx.org\"", s[9]);
        }

        [Fact]
        public void NextSwapsToTheLogoBuilderLockedUntilThreeCharacters()
        {
            // After "shop", the click swaps builders: Canvas/1 is hidden and the empty name input
            // shows. "wait 0.05" lets a frame pass, since a scene load takes effect at the end of
            // the frame, so an accepted click on "Build!" would already have changed the printed
            // tree.
            string[] s = Play.Shows(new Play().Run(
                "type Canvas/1/1 shop", "click Canvas/4", "show Canvas/1", "show Canvas/2/1", "show Canvas/4",
                "type Canvas/2/1 Ac", "click Canvas/4", "wait 0.05", "show Canvas/4", "show Canvas/2/1",
                "type Canvas/2/1 Acm", "show Canvas/4"));

            Assert.Equal("show Canvas/1", s[0]);
            Assert.Contains("NameInput input:\"\"", s[1]);
            Assert.Contains("Action image:- " + Grey, s[2]);
            Assert.Contains("0 Label text:\"Build!\"", s[2]);

            // With two characters, Build! is still Grey after the click and the wait, and the
            // input still holds "Ac". Three characters turn the action Green.
            Assert.Contains("Action image:- " + Grey, s[3]);
            Assert.Contains("0 Label text:\"Build!\"", s[3]);
            Assert.Contains("NameInput input:\"Ac\"", s[4]);

            Assert.Contains("Action image:- " + Green, s[5]);
        }

        [Fact]
        public void LogoPickersHighlightTheChoiceAndBothPreviewsFollow()
        {
            string[] s = Play.Shows(new Play().Run(
                "type Canvas/1/1 shop", "click Canvas/4",
                "show Canvas/2/2/1/0", "show Canvas/2/3/1/0", "show Canvas/2/4/1/0", "show Canvas/2/5/1/0",
                "type Canvas/2/1 Acme Co",
                "click Canvas/2/2/1/0/5", "click Canvas/2/3/1/0/3", "click Canvas/2/4/1/0/7", "click Canvas/2/5/1/0/9",
                "show Canvas/2/2/1/0", "show Canvas/2/3/1/0", "show Canvas/2/4/1/0", "show Canvas/2/5/1/0",
                "show Canvas/3"));

            // Element counts of the four pickers at Canvas/2/2 to Canvas/2/5, and the index
            // clicked in each. Every picker starts with entry 0 highlighted and ends with only the
            // clicked entry highlighted.
            int[] sizes = { 24, 9, 21, 21 };
            int[] picked = { 5, 3, 7, 9 };
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(sizes[i], Count(s[i], "CompanyElement"));
                Assert.Equal(1, Count(s[i], Green));
                Assert.Equal(sizes[i], Count(s[i + 4], "CompanyElement"));
                Assert.Equal(1, Count(s[i + 4], Green));
                Assert.Contains("\n  " + picked[i] + " CompanyElement(Clone) image:- " + Green, s[i + 4]);
            }
            // The first picker holds figure icons and the second holds shape icons; figure5 and
            // shape3 are the entries picked above.
            Assert.Contains("0 CompanyElement(Clone) image:- " + Green + " button\n    0 Icon image:figure0", s[0]);
            Assert.Contains("5 CompanyElement(Clone) image:- " + Green + " button\n    0 Icon image:figure5", s[4]);
            Assert.Contains("3 CompanyElement(Clone) image:- " + Green + " button\n    0 Icon image:shape3", s[5]);

            // The logo appears twice in Canvas/3 at two nesting depths, so the same lines are
            // checked with four and six spaces of indent. The name is printed with a leading
            // space.
            const string logo = "Shape image:shape3 color:0,86,145,255\n{0}  0 Figure image:figure5 color:123,19,21,255";
            Assert.Contains(string.Format(logo, "    "), s[8]);
            Assert.Contains(string.Format(logo, "      "), s[8]);
            Assert.Contains("Domain text:\"https://shop.com\"", s[8]);
            Assert.Contains("Name text:\" Acme Co\"", s[8]);
        }

        [Fact]
        public void BuildSavesTheSiteAndTheGameHeaderShowsIt()
        {
            // Builds with ".org" and the same logo picks. It then checks the save file in the
            // run's folder and the game header: coins under Canvas/0, and the logo, name and
            // domain under Canvas/1/0.
            Play play = new Play();
            string[] s = Play.Shows(play.Run(
                "type Canvas/1/1 shop", "click Canvas/1/2/2", "click Canvas/4", "type Canvas/2/1 Acme Co",
                "click Canvas/2/2/1/0/5", "click Canvas/2/3/1/0/3", "click Canvas/2/4/1/0/7", "click Canvas/2/5/1/0/9",
                "click Canvas/4", "wait 0.05", "show Canvas/0", "show Canvas/1/0"));

            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.Folder, "WebData.dat")));
            Assert.Contains("0 Coins text:", s[0]);
            Assert.Contains("0 Shape image:shape3 color:0,86,145,255\n    0 Figure image:figure5 color:123,19,21,255", s[1]);
            Assert.Contains("1 Name text:\" Acme Co\"", s[1]);
            Assert.Contains("2 Domain text:\"https://shop.org\"", s[1]);
        }
    }
}
