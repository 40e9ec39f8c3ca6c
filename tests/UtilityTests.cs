using System;
using System.Collections.Generic;
using System.IO;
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
        public void LoggerWritesOnlyMessagesAtOrAboveItsLevel()
        {
            string sFile = Path.GetTempFileName();
            try
            {
                PelmeviaLogger.LogFileName = sFile;
                PelmeviaLogger.LogLevel = WtLogLevel.Error;
                PelmeviaLogger.Log(WtLogLevel.Fatal, "kept message");
                PelmeviaLogger.Log(WtLogLevel.Debug, "dropped message");
                string sText = File.ReadAllText(sFile);
                Assert.Contains("kept message", sText);
                Assert.DoesNotContain("dropped message", sText);
            }
            finally
            {
                PelmeviaLogger.LogFileName = null;
                File.Delete(sFile);
            }
        }
    }
}
