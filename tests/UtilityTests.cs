/*
 * Checks the licensing, trial, logging and message box utilities without starting the device
 * program. Product keys go to PelmeviaKeyProcessor and PelmeviaKey, and message text is caught by
 * running ProcessKey under ScreenUser.Answering. Trial dates are written to a throwaway registry
 * key that SavedRegistryValue removes. The logger writes to a temp file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.Utility.PelmeviaLicenseKey;
using Xunit;

namespace Pelmevia.Tests
{
    public class UtilityTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("07-01-ABCDE")]
        [InlineData("0701A000000000000000")]
        public void ProductKeyCheckRefusesMalformedKeys(string sKey)
        {
            PelmeviaKeyProcessor processor = new PelmeviaKeyProcessor();
            processor.SetValidProductIds(7, 1, 2);
            // Both flags start true, so the assertions show that ValidProductKey set them false
            // for each malformed key.
            bool bRegistration = true, bActivation = true;
            processor.ValidProductKey(sKey, ref bRegistration, ref bActivation);
            Assert.False(bRegistration);
            Assert.False(bActivation);
        }

        [Fact]
        public void ProductKeyCheckRefusesWrongCheckDigits()
        {
            // Well formed: 19 digits, algorithm 07, product 01; the check digits do not match.
            PelmeviaKey key = new PelmeviaKey("07-01-0000-0000-0012345");
            Assert.False(key.Validate(new List<int> { 7 }));
        }

        [Fact]
        public void ProcessKeyRefusesABadKeyWhereTheRegistryKeyCannotBeOpenedForWriting()
        {
            PelmeviaKeyProcessor processor = new PelmeviaKeyProcessor();
            processor.SetValidProductIds(7, 1, 2);
            processor.SetRegKeyValueName("License");
            // No licence key location is set, so the registry key cannot be opened for writing.
            bool bLicensed = ScreenUser.Answering(() => processor.ProcessKey());
            Assert.False(bLicensed);
            Assert.Contains(ScreenUser.Messages, m => m.StartsWith("The product key is invalid and this Windows user does not have the proper security rights"));
        }

        [Fact]
        public void TrialCheckWithoutDatesOutOfGraceAndWithTheClockSetBack()
        {
            string sLocation = "Software\\Pelmevia\\Tests\\" + Guid.NewGuid().ToString("N");
            // The key the trial dates are written to, and any key made above it, go when the test ends.
            using (new SavedRegistryValue(Microsoft.Win32.Registry.CurrentUser, sLocation, "Performance Key 1"))
            {
                PelmeviaTimeout timeout = new PelmeviaTimeout();
                timeout.SetTimeoutLocation(sLocation);
                timeout.SetDemoDaysGracePeriod(30);
                // With no dates stored yet, KeyTimeout returns -3 and DaysLeft equals the full
                // 30-day grace period.
                Assert.Equal(-3, timeout.KeyTimeout());
                Assert.Equal(30, timeout.DaysLeft);

                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sLocation))
                {
                    // A first date 40 days back is beyond the 30-day grace and gives 1.
                    key.SetValue("Performance Key 1", timeout.EncryptDate(DateTime.Now.AddDays(-40).ToString("MMddyyyy")));
                    key.SetValue("Performance Key 2", timeout.EncryptDate(DateTime.Now.AddDays(-1).ToString("MMddyyyy")));
                }
                Assert.Equal(1, timeout.KeyTimeout());

                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sLocation))
                {
                    // A second date 3 days ahead of today, as after setting the clock back, also
                    // gives 1 and leaves 0 days.
                    key.SetValue("Performance Key 1", timeout.EncryptDate(DateTime.Now.AddDays(-2).ToString("MMddyyyy")));
                    key.SetValue("Performance Key 2", timeout.EncryptDate(DateTime.Now.AddDays(3).ToString("MMddyyyy")));
                }
                Assert.Equal(1, timeout.KeyTimeout());
                Assert.Equal(0, timeout.DaysLeft);
            }
        }

        [Fact]
        public void LicenceDllRefusesTheKeyAndTheRestrictiveFlagsStay()
        {
            // ValidateKey refusing this key must leave the restrictive settings: demo mode on, one
            // mobile user, professional off.
            PelmeviaMembers.LicenseKey = "08-0100-0000-0000-0012345";
            Assert.False(WtBcKey.ValidateKey(WtBcKey.ALGO_ID8));
            Assert.True(WtBcKey.WtDemoMode);
            Assert.Equal(1, WtBcKey.WtMobileUsers);
            Assert.False(WtBcKey.WtProfessional);
        }

        [Fact]
        public void LoggerWritesOnlyMessagesAtOrAboveItsLevel()
        {
            string sFile = Path.GetTempFileName();
            try
            {
                PelmeviaLogger.LogFileName = sFile;
                PelmeviaLogger.LogLevel = WtLogLevel.Error;
                // With the level at Error, a Fatal message is written and a Debug message is not.
                PelmeviaLogger.Log(WtLogLevel.Fatal, "kept message");
                PelmeviaLogger.Log(WtLogLevel.Debug, "dropped message");
                string sText = File.ReadAllText(sFile);
                Assert.Contains("kept message", sText);
                Assert.DoesNotContain("dropped message", sText);
            }
            finally
            {
                // LogFileName is reset so that later logging does not go to the deleted temp file.
                PelmeviaLogger.LogFileName = null;
                File.Delete(sFile);
            }
        }

        [Fact]
        public void MessageOfManyShortLinesGetsAScrollBar()
        {
            // The message is twenty short lines joined with CRLF. The box is shown before its text
            // box's ScrollBars is checked for Vertical.
            using (WtMessageBox box = new WtMessageBox { Message = string.Join("\r\n", Enumerable.Range(1, 20).Select(i => "line " + i)), MessageType = "OK" })
            {
                box.Show();
                Assert.Equal(ScrollBars.Vertical, ((TextBox)box.Controls.Find("txtMsg", true)[0]).ScrollBars);
            }
        }
    }
}
