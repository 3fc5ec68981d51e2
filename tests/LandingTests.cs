/*
 * Checks which landing screen a boot shows. With no saved name it shows the login texts and no
 * lobby; once an encrypted name is stored and the host reset, it shows the lobby and no login.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LandingTests : GameTest
    {
        [Fact]
        public void FirstStartShowsTheLoginAndASavedNameTheLobby()
        {
            Boot();
            string screen = Screen();
            Assert.Contains("USERNAME_ROOT/loginTitle: " + hagwallah_strings.login, screen);
            Assert.Contains("USERNAME_ROOT/usernameInputFeild/usernameInputFeildTip: " + hagwallah_strings.inputUsernameHere, screen);
            Assert.Contains("USERNAME_ROOT/enterButton/buttonText: " + hagwallah_strings.enter, screen);
            Assert.DoesNotContain("NETWORK_GUI_ROOT", screen);

            // Stored the way a successful login saves it, so the next boot treats the player as
            // known.
            PlayerPrefs.SetString("UserName", magicMashroom.Encrypt("saved", "KEY_PLACEHOLDER_"));
            PlayerPrefs.Save();
            GameHost.Reset();
            Boot();
            screen = Screen();
            Assert.Contains("NETWORK_GUI_ROOT/chooseRoomButton/chooseRoomButtonText: " + hagwallah_strings.chooseRoomString, screen);
            Assert.DoesNotContain("USERNAME_ROOT", screen);
        }
    }
}
