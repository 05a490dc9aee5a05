using System;
using AppInfrastructure;
using ChemistryToolBoxForAddIn3;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace ChemistryToolBoxForAddIn3.Tests
{
    public class StartTests
    {
        private const string AddInKey = @"Software\Microsoft\Office\Word\Addins\WordAddin";

        [Fact]
        public void LoadCountsOneTrialUseAndStopsAtTheHiddenDatabasePath()
        {
            // The false argument lets a missing key pass; clearing first drops any sign-in subkey
            // or count left by earlier runs.
            Registry.CurrentUser.DeleteSubKeyTree(AddInKey, false);
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddInKey))
                {
                    key.SetValue("IsFirst", 5, RegistryValueKind.DWord);
                }
                new ThisAddIn(new Word.Application()).Startup();
                Ribbon_ToolBox ribbon = AddInHost.Ribbons.Ribbon_ToolBox;

                TypeInitializationException stop = Assert.Throws<TypeInitializationException>(() => ribbon.RaiseLoad());

                Assert.IsType<NotSupportedException>(stop.InnerException);
                Assert.Equal(6, Registry.CurrentUser.OpenSubKey(AddInKey).GetValue("IsFirst"));
                Assert.True(ribbon.IsShiYong);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(AddInKey, false);
            }
        }
    }
}
