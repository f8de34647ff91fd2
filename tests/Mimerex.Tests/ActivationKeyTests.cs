/*
 * Checks the activation key code: empty and malformed keys, the packed date, how each licence
 * module reads its block, and when a module counts as valid. Block assembles one module block byte
 * by byte, so that module tests can feed ParseBlock, or the key's private ParseLicenseModule
 * through reflection, without a whole key string.
 */
using System;
using System.Reflection;
using Mimerex.ActivationKey;
using Mimerex.ActivationKey.Modules;
using Xunit;

namespace Mimerex.Tests
{
    public class ActivationKeyTests
    {
        // One module block as a key carries it: 12-bit module number, testing flag, 10-bit block
        // length, permanent flag and the date, then the module's own bytes.
        static byte[] Block(int moduleNo, int length, bool testing, bool timeLimited, DateTime date, params byte[] body)
        {
            var data = new byte[5 + body.Length];
            // Day minus one sits from bit 11 up, the month in bits 7 to 10 and the years since
            // 2010 in bits 0 to 6; e.g. 31 Jan 2030 gives (30<<11)|(1<<7)|20 = 61440+128+20 =
            // 61588.
            int packedDate = ((date.Day - 1) << 11) | (date.Month << 7) | (date.Year - 2010);
            // Byte 0 holds the module number's top 8 bits; byte 1 holds its low 4 bits, the
            // testing bit 0x08 and the length's top 3 bits.
            data[0] = (byte)(moduleNo >> 4);
            data[1] = (byte)(((moduleNo & 0x0F) << 4) | (testing ? 0x08 : 0) | ((length >> 7) & 0x07));
            // Byte 2 holds the length's low 7 bits above bit 0, which is set for a permanent
            // module.
            data[2] = (byte)(((length & 0x7F) << 1) | (timeLimited ? 0 : 1));
            data[3] = (byte)(packedDate >> 8);
            data[4] = (byte)packedDate;
            body.CopyTo(data, 5);
            return data;
        }

        [Fact]
        public void EmptyKeyLeavesNoKeyLoaded()
        {
            foreach (var key in new[] { null, "" })
            {
                var activationKey = new ActivationKey.ActivationKey();
                activationKey.LoadKey(key);

                // With no key, GetModule answers null while GetModuleEx throws.
                Assert.False(activationKey.isKeyLoaded());
                Assert.Null(activationKey.GetModule(ServiceDeskLicense.MODULENUMBER));
                Assert.Throws<ActivationKeyException>(() => activationKey.GetModuleEx(ServiceDeskLicense.MODULENUMBER));
            }
        }

        /// <summary>
        /// The cases lack the backslash, put a digit in the eight-letter part, give it nine
        /// letters, or use a slash; a refused key must leave nothing loaded.
        /// </summary>
        [Theory]
        [InlineData("Organization without separator")]
        [InlineData("Organization\\ABCDEFG1")]
        [InlineData("Organization\\ABCDEFGHJ")]
        [InlineData("Organization/ABCDEFGH")]
        public void MalformedKeyIsRefused(string key)
        {
            var activationKey = new ActivationKey.ActivationKey();

            Assert.Throws<ActivationKeyException>(() => activationKey.LoadKey(key));
            Assert.False(activationKey.isKeyLoaded());
            Assert.Null(activationKey.GetModule(ServiceDeskLicense.MODULENUMBER));
        }

        [Fact]
        public void ParseDateReadsDayMonthAndYear()
        {
            // Reading from offset 1, 0x6E10 = 28176: 28176>>11 = 13 gives day 14, bits 7 to 10
            // give month 12 and the low bits, 16, give 2026.
            Assert.Equal(new DateTime(2026, 12, 14), LicenseModule.ParseDate(new byte[] { 0xFF, 0x6E, 0x10 }, 1));
            // 0x6810 packs month 0, which is refused.
            Assert.Throws<ActivationKeyException>(() => LicenseModule.ParseDate(new byte[] { 0x68, 0x10 }, 0));
        }

        [Fact]
        public void KeyRegistersTheCombinedModule()
        {
            // ParseLicenseModule is private, hence reflection; the test expects it to return the
            // class that matches the block's module number.
            var parse = typeof(ActivationKey.ActivationKey).GetMethod("ParseLicenseModule", BindingFlags.NonPublic | BindingFlags.Instance);
            var block = Block(ServiceDeskCombinedLicense.MODULENUMBER, 8, false, true, new DateTime(2030, 1, 31), 0x01, 0x02, 0x03);

            var module = Assert.IsType<ServiceDeskCombinedLicense>(parse.Invoke(new ActivationKey.ActivationKey(), new object[] { block, 0 }));

            // The body bytes read as one big-endian count, and a time-limited block's date is its
            // expiry.
            Assert.Equal(0x010203, module.GetUserCount());
            Assert.Equal(new DateTime(2030, 1, 31), module.GetExpirationDate());
        }

        [Fact]
        public void EachModuleParsesItsOwnBlock()
        {
            var date = new DateTime(2025, 6, 1);

            var serviceDesk = new ServiceDeskLicense();
            serviceDesk.ParseBlock(Block(ServiceDeskLicense.MODULENUMBER, 8, true, false, date, 0x3F, 0xFF, 0xFE), 0);
            Assert.Equal(ServiceDeskLicense.SDActivationTypes.SERVICEDESK_SOLVER, serviceDesk.GetActivationType());
            // The low 20 bits of the body, 0xFFFFE, give the object count and the bits above them
            // the activation type.
            Assert.Equal(0xFFFFE, serviceDesk.GetObjectCount());
            Assert.True(serviceDesk.Testing);
            Assert.False(serviceDesk.GetTimeLimited());
            // A permanent module has no expiry yet keeps its block date as module date.
            Assert.Null(serviceDesk.GetExpirationDate());
            Assert.Equal(date, serviceDesk.GetModuleDate());

            var asset = new AssetLicense();
            asset.ParseBlock(Block(AssetLicense.MODULENUMBER, 8, false, true, date, 0x00, 0x03, 0x20), 0);
            // The count is not the raw body: 0x000320 is 800, yet 100 is expected.
            Assert.Equal(100, asset.GetComputerCount());
            Assert.False(asset.Testing);
            Assert.Equal(date, asset.GetExpirationDate());

            var monitoring = new MonitoringLicense();
            monitoring.ParseBlock(Block(MonitoringLicense.MODULENUMBER, 8, false, true, date, 0xE1, 0x00, 0x05), 0);
            // The same body 0xE10005 gives 0x010005 here but all 24 bits for usage monitoring, so
            // the two modules read their bodies differently.
            Assert.Equal(0x010005, monitoring.GetObjectCount());

            var usage = new UsageMonitoringLicense();
            usage.ParseBlock(Block(UsageMonitoringLicense.MODULENUMBER, 8, false, true, date, 0xE1, 0x00, 0x05), 0);
            Assert.Equal(0xE10005, usage.GetObjectCount());

            var combined = new ServiceDeskCombinedLicense();
            combined.ParseBlock(Block(ServiceDeskCombinedLicense.MODULENUMBER, 8, false, true, date, 0x00, 0x01, 0xF4), 0);
            Assert.Equal(500, combined.GetUserCount());

            var feedback = new SDFeedbackModule();
            feedback.ParseBlock(Block(SDFeedbackModule.MODULENUMBER, 5, false, true, date), 0);
            Assert.Equal(SDFeedbackModule.MODULENUMBER, feedback.GetModuleNo());
        }

        [Fact]
        public void ModuleRefusesABlockOfAnotherNumberOrLength()
        {
            var date = new DateTime(2025, 6, 1);

            // In turn: another module's number, length 9 where the module reads 8, a service desk
            // body starting 0xF0, an asset block one byte shorter than its declared length, and an
            // all-zero SWLib body.
            Assert.Throws<ActivationKeyException>(() => new ServiceDeskCombinedLicense().ParseBlock(Block(ServiceDeskLicense.MODULENUMBER, 8, false, true, date, 0, 0, 1), 0));
            Assert.Throws<ActivationKeyException>(() => new ServiceDeskCombinedLicense().ParseBlock(Block(ServiceDeskCombinedLicense.MODULENUMBER, 9, false, true, date, 0, 0, 1, 0), 0));
            Assert.Throws<ActivationKeyException>(() => new ServiceDeskLicense().ParseBlock(Block(ServiceDeskLicense.MODULENUMBER, 8, false, true, date, 0xF0, 0, 1), 0));
            Assert.Throws<ActivationKeyException>(() => new AssetLicense().ParseBlock(Block(AssetLicense.MODULENUMBER, 8, false, true, date, 0, 1), 0));
            Assert.Throws<ActivationKeyException>(() => new SWLibLicense().ParseBlock(Block(SWLibLicense.MODULENUMBER, 8, false, true, date, 0, 0, 0), 0));
        }

        [Fact]
        public void TimeLimitedModuleIsValidUntilItsDate()
        {
            // A day either side of now keeps the outcome clear of the time of day; CheckValid is
            // the throwing form of isValid.
            Assert.True(new ServiceDeskCombinedLicense(DateTime.Now.AddDays(1), true, 10).isValid());
            var expired = new ServiceDeskCombinedLicense(DateTime.Now.AddDays(-1), true, 10);
            Assert.False(expired.isValid());
            Assert.Throws<ActivationKeyException>(() => expired.CheckValid());
        }

        [Fact]
        public void PermanentModuleIsValidFromItsDateUntilAYearBeforeTheBuild()
        {
            // Today's date counts, while a date two days ahead or two years back does not.
            Assert.True(new AssetLicense(DateTime.UtcNow.Date, false, 10).isValid());
            Assert.False(new AssetLicense(DateTime.UtcNow.AddDays(2), false, 10).isValid());
            Assert.False(new AssetLicense(DateTime.UtcNow.AddYears(-2), false, 10).isValid());
        }
    }
}
