using System;
using System.IO;
using ELMEDEX_Business;
using Xunit;

namespace ELMEDEXBusiness.Tests
{
    public class RijndaelSimpleTests
    {
        [Fact]
        public void ShippedInfoFile_DecryptsToANewInstallsUndefinedUser()
        {
            // App reads the user name and the organisation from the two lines of info.txt.
            string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "info.txt"));

            Assert.Equal(new[] { "undefined", "undefined" }, Array.ConvertAll(lines, RijndaelSimple.Decrypt));
        }
    }
}
