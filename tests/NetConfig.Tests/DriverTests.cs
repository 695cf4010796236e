/*
 * Runs each of the nine meter drivers end to end against units served by a shared fixture, using
 * the calls the meter screens and panels make, and checks the decoded values. Join builds the
 * driver from the unit's ID strings and attaches a fresh link. Start then runs Startup and, for a
 * multipoint panel with no circuits, defines default ones. Any test that changes a unit's
 * registers does so inside WithRegisters, which saves the words first and writes them back in a
 * finally block, so every test still finds the presets. The xUnit collection keeps these tests
 * from running in parallel with other classes that share the fixture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Instrument;
using Interface;
using Xunit;

namespace NetConfig.Tests
{
    /// <summary>
    /// The nine meter drivers of frmMain.SelectDriver against the stand-in's units, joined the way
    /// frmMain.ScanNetwork joins them and used through the calls the meter screens make. Expected
    /// values are the presets of units.txt, decoded as each driver decodes them.
    /// </summary>
    [Collection("StandIn")]
    public class DriverTests
    {
        /// <summary>
        /// Unit numbers select both the fixture's link (objStandIn.Link) and the driver class in
        /// SelectDriver; being constants, they can also appear in InlineData attributes.
        /// </summary>
        const int UNIT_E3X = 1, UNIT_E3X_CIRCUIT = 2, UNIT_E50 = 3, UNIT_E51 = 4, UNIT_E20_BI = 5,
            UNIT_E20_UNI = 6, UNIT_E60 = 7, UNIT_H80XX = 8, UNIT_E54 = 9;
        /// <summary>
        /// One fixture instance is shared by every class in the "StandIn" collection, so register
        /// changes here are visible to other tests until they are restored.
        /// </summary>
        readonly StandInFixture objStandIn;

        /// <summary>
        /// xUnit passes the collection's fixture through this constructor for each test instance.
        /// </summary>
        public DriverTests(StandInFixture objStandIn)
        {
            this.objStandIn = objStandIn;
        }

        /******************** One job a driver ********************/
        [Fact]
        public void E3xReadsABranchCircuitAndSetsItsCT()
        {
            // Each test builds its own started driver, and the using block disposes it when the
            // test ends.
            using (EnergyMeter objMeter = Start(UNIT_E3X))
            {
                // Circuit 101 = branch channel 1 alone (phase A); its total is kept under PHASE.None
                objMeter.CircuitNumber = 101;
                // ReadInstant fills objMeter.Readings, and Values reads back the phases in the
                // order they are listed, so the expected array follows that order.
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                // Phase A and PHASE.None agree because the circuit has only one channel, so its
                // total is that channel's value.
                Assert.Equal(new[] { 6.41m, 6.41m }, Values(objMeter.Readings, PHASE.A, PHASE.None));
                // The same through a reading key, as the circuit readings screen asks for it
                objMeter.Read(new clsReadingKey(Origin.Float, PARAMETER.EComAmps, QUALITY.Instantaneous, RANGE.Present));
                // Reading through a clsReadingKey must reach the same register data as
                // ReadInstant, so both paths give 6.41 for phase A.
                Assert.Equal(6.41m, objMeter.Readings.Value(PHASE.A));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(1404m, objMeter.Readings.Value(PHASE.None));                // 1.404 kW, scale +3
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(1414900m, objMeter.Readings.Value(PHASE.None));             // 1414.9 kWh, scale +3

                // CT size of all the circuit's terminals, as ctlMeterCircuitSettings writes it
                objMeter.SetCTPrimary(PHASE.None, 150);
                // The CT written under PHASE.None, covering the whole circuit, is read back under
                // the same phase.
                Assert.Equal(150m, objMeter.GetCTPrimary(PHASE.None));

                // The panel's own voltages, with no circuit selected
                objMeter.CircuitNumber = 0;
                objMeter.ReadInstant(PARAMETER.VoltageLN, QUALITY.None, RANGE.Normal);
                // Voltages are asserted per phase; with no circuit selected the driver reads the
                // panel's own registers.
                Assert.Equal(new[] { 230.4m, 231.2m, 230.8m }, Values(objMeter.Readings, PHASE.A, PHASE.B, PHASE.C));
            }
        }

        [Fact]
        public void E3xCircuitReadsItsChannelsAndSetsDemand()
        {
            using (EnergyMeter objMeter = Start(UNIT_E3X_CIRCUIT))
            {
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                // PHASE.All holds the average of the three phase currents: (11.92 + 12.41 + 11.88)
                // / 3 = 12.07.
                Assert.Equal(new[] { 12.07m, 11.92m, 12.41m, 11.88m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.Frequency, QUALITY.None, RANGE.Normal);
                Assert.Equal(50.01m, objMeter.Readings.Value(PHASE.All));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 8310m, 2710m, 2830m, 2770m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));   // kW, +3
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(1523400m, objMeter.Readings.Value(PHASE.All));              // 1523.4 kWh, +3

                // Sets 3 subintervals of 5 minutes; the read-back must equal the written config,
                // which relies on clsDemandConfig's equality.
                AssertDemandIsWritten(objMeter, new clsDemandConfig(DemandControl.Timed, DemandBlock.Rolling), 3, 5m);

                // One terminal's CT size, as ctlMeterCircuitSettings writes it, leaves the circuit's own; one
                // power factor latch reset leaves the other latches (HHigh, High, Low set)
                WithRegisters(UNIT_E3X_CIRCUIT, 0x2749, new ushort[] { 100, 0, 7 }, () => WithRegister(UNIT_E3X_CIRCUIT, 0x2811, 100, () =>
                {
                    // The two WithRegisters calls are nested, so both register blocks are restored
                    // even if an assertion inside fails.
                    objMeter.SetCTPrimary(PHASE.A, 150);
                    // Setting phase A's terminal to 150 must leave the circuit-wide value at the
                    // 100 seeded before the write.
                    Assert.Equal(new[] { 150m, 100m }, new[] { objMeter.GetCTPrimary(PHASE.A), objMeter.GetCTPrimary(PHASE.All) });
                    // Resetting one latch must clear only its own bit.
                    objMeter.ResetAlarm(PARAMETER.Power_Factor, AlarmLevel.High, AlarmParam.State);
                    // A separate raw link reads the latch word directly: it starts at 7 (bits 1, 2
                    // and 4) and must become 5, so only the bit worth 2 is cleared.
                    using (Interface.Interface objLink = objStandIn.Link(UNIT_E3X_CIRCUIT))
                        Assert.Equal(5, objLink.ReadValue(0x274B));
                }));
            }
        }

        [Fact]
        public void E50ReadsSetsDemandAndDownloadsItsLog()
        {
            using (EnergyMeter objMeter = Start(UNIT_E50))
            {
                objMeter.ReadInstant(PARAMETER.VoltageLN, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 231.1m, 230.6m, 231.4m, 231.2m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                // Only PHASE.All and phase A are checked; the other phases are left out of this
                // assertion.
                Assert.Equal(new[] { 12420m, 4110m }, Values(objMeter.Readings, PHASE.All, PHASE.A));           // kW, ScaleConstant 3
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(15234500m, objMeter.Readings.Value(PHASE.All));

                AssertDemandIsWritten(objMeter, new clsDemandConfig(DemandControl.Timed, DemandBlock.Rolling), 3, 5m);

                // Log slots: clock, energy import (kWh, +3), VLN; oldest first
                object[,] lstRecords = Download(objMeter);
                Assert.Equal(3, lstRecords.GetLength(0));
                Assert.Equal(new object[] { Time(10, 0), 15228200m, 230.2m }, Row(lstRecords, 0));
                // Row 2 is the newest of the three records, and its energy and voltage match the
                // instant readings taken above.
                Assert.Equal(new object[] { Time(10, 30), 15234500m, 231.1m }, Row(lstRecords, 2));
            }

            // Started again on a machine whose culture writes a decimal comma
            CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
            // Only this thread's culture is changed, and the finally block puts it back so later
            // tests on the thread are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The firmware string must keep its dot under a culture whose decimal separator is
                // a comma, so the driver must not format or parse it with the current culture.
                using (EnergyMeter objMeter = Start(UNIT_E50))
                    Assert.Equal("OS1.114", objMeter.FirmwareVersion);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = objCulture;
            }
        }

        [Fact]
        public void E51ReadsSetsTheCTAndDownloadsItsLog()
        {
            using (EnergyMeter objMeter = Start(UNIT_E51))
            {
                objMeter.ReadInstant(PARAMETER.VoltageLN, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 230.9m, 230.2m, 231.5m, 231.0m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 11850m, 3920m }, Values(objMeter.Readings, PHASE.All, PHASE.A));
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                // This import energy reading also fills phase A, unlike the E50 case, which checks
                // only the total.
                Assert.Equal(new[] { 15410800m, 5130100m }, Values(objMeter.Readings, PHASE.All, PHASE.A));

                // CT primary of all phases, as ctlMeterSettings writes it
                objMeter.SetCTPrimary(PHASE.All, 200);
                // The CT written for all phases is read back for all phases.
                Assert.Equal(200m, objMeter.GetCTPrimary(PHASE.All));

                object[,] lstRecords = Download(objMeter);
                Assert.Equal(2, lstRecords.GetLength(0));
                Assert.Equal(new object[] { Time(10, 45), 15407600m, 231.3m }, Row(lstRecords, 0));
                Assert.Equal(new object[] { Time(11, 0), 15410800m, 230.9m }, Row(lstRecords, 1));
            }
        }

        [Fact]
        public void E20BiReadsSetsTheCTAndDownloadsItsLog()
        {
            using (EnergyMeter objMeter = Start(UNIT_E20_BI))
            {
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                // Neutral current is asserted along with the three phases and their average.
                Assert.Equal(new[] { 18.1m, 17.8m, 18.4m, 18.1m, 0.6m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C, PHASE.N));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(12310m, objMeter.Readings.Value(PHASE.All));
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Export, EnergyType.Normal);
                // This reading is export energy, not import, so the driver is expected to pick the
                // export register.
                Assert.Equal(261500m, objMeter.Readings.Value(PHASE.All));              // 261.5 kWh exported, +3

                objMeter.SetCTPrimary(PHASE.All, 200);
                Assert.Equal(200m, objMeter.GetCTPrimary(PHASE.All));

                // With verify on, an alarm that the driver has no registers for is reported as not set
                objMeter.VerifyCommands = true;
                // Assert.Throws requires exactly System.Exception, not a subclass, so the driver's
                // verify failure must throw that base type.
                Exception xp = Assert.Throws<Exception>(() => objMeter.SetAlarmConfiguration(new clsAlarmKey(PARAMETER.Voltage, AlarmTrigger.MultiLatch), new clsAlarmConfig(true)));
                Assert.Contains("Alarm Configuration not set", xp.Message);
                // Verify is switched off again so that the rest of the test does not read back
                // after each write.
                objMeter.VerifyCommands = false;

                // Record: clock, digital word, then channels 2563 kWh (+3), 2581 kW (+3), 2589 VLN, 2593 A, 2617 Hz, 2591 VLL
                object[,] lstRecords = Download(objMeter);
                Assert.Equal(3, lstRecords.GetLength(0));
                // The first record's digital-word column decodes to 0m.
                Assert.Equal(new object[] { Time(10, 0), 0m, 15595300m, 12280m, 230.7m, 18.0m, 50.00m, 399.8m }, Row(lstRecords, 0));
                Assert.Equal(new object[] { Time(10, 30), 0m, 15601700m, 12310m, 231.0m, 18.1m, 50.01m, 400.1m }, Row(lstRecords, 2));
            }
        }

        [Fact]
        public void E20UniReadsSetsDemandAndDownloadsItsLog()
        {
            using (EnergyMeter objMeter = Start(UNIT_E20_UNI))
            {
                objMeter.ReadInstant(PARAMETER.PFactor, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 0.95m, 0.94m, 0.96m, 0.95m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 9870m, 3250m }, Values(objMeter.Readings, PHASE.All, PHASE.A));
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(9821400m, objMeter.Readings.Value(PHASE.All));

                // Writes and reads back the demand config twice, in clock mode and then in timed
                // mode, so the unit ends in the timed setting.
                AssertDemandIsWritten(objMeter, new clsDemandConfig(DemandControl.Clock, DemandBlock.Rolling), 2, 10m);
                AssertDemandIsWritten(objMeter, new clsDemandConfig(DemandControl.Timed, DemandBlock.Rolling), 2, 10m);

                // Record: clock, digital word, then 1537 kWh (+3), 1543 kW (+3), 1551 VLN, 1555 A, 1557 Hz, 1549 PF
                object[,] lstRecords = Download(objMeter);
                Assert.Equal(2, lstRecords.GetLength(0));
                // The record's eight columns follow the slot order given in the comment above:
                // clock, digital word, then six channels.
                Assert.Equal(new object[] { Time(10, 15), 0m, 9819000m, 9810m, 230.1m, 14.2m, 50.00m, 0.95m }, Row(lstRecords, 0));
                Assert.Equal(new object[] { Time(10, 30), 0m, 9821400m, 9870m, 230.4m, 14.3m, 49.99m, 0.95m }, Row(lstRecords, 1));
            }
        }

        [Fact]
        public void E60ReadsSetsDemandAndDownloadsItsLog()
        {
            using (EnergyMeter objMeter = Start(UNIT_E60))
            {
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 18.03m, 17.8m, 18.3m, 18.0m, 0.5m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C, PHASE.N));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 12390m, 4080m }, Values(objMeter.Readings, PHASE.All, PHASE.A));           // kW, ScaleConstant 3
                objMeter.ReadAccumulated(PARAMETER.PowerActive, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(15432100m, objMeter.Readings.Value(PHASE.All));                                    // Wh

                // The meter's thermal demand (mode 0) is the demand screen's "Neutral" method
                Assert.Equal(DemandControl.Neutral, objMeter.GetDemandConfiguration(PARAMETER.Power).Control);
                // Demand channel 1: mode 3 = timed rolling block, 15 min interval of 5 min subintervals
                clsDemandConfig objConfig = new clsDemandConfig(DemandControl.Timed, DemandBlock.Rolling);
                objConfig.SetInterval(15m, 5m);
                objMeter.SetDemandConfiguration(PARAMETER.Power, objConfig);
                // Equality of the whole config means both the mode and the 15 and 5 minute timings
                // come back unchanged.
                Assert.Equal(objConfig, objMeter.GetDemandConfiguration(PARAMETER.Power));

                // Record: status, record count, clock, then channels 3204 / 3208 (INT64 Wh)
                object[,] lstRecords = Download(objMeter);
                Assert.Equal(3, lstRecords.GetLength(0));
                // The second column is a running record count, 1 for the oldest row and 3 for the
                // newest.
                Assert.Equal(new object[] { 0m, 1m, Time(10, 0), 15428900m, 312400m }, Row(lstRecords, 0));
                Assert.Equal(new object[] { 0m, 3m, Time(10, 30), 15432100m, 312400m }, Row(lstRecords, 2));
            }
        }

        [Fact]
        public void H80xxReadsAndTakesItsCTSizeFromTheModel()
        {
            using (EnergyMeter objMeter = Start(UNIT_H80XX))
            {
                objMeter.ReadInstant(PARAMETER.VoltageLN, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 230.8m, 230.2m, 231.1m, 230.7m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                // No fixed scale factor is applied here: 2850.5 keeps one decimal place.
                Assert.Equal(new[] { 2850.5m, 941.2m }, Values(objMeter.Readings, PHASE.All, PHASE.A));
                objMeter.ReadAccumulated(PARAMETER.PowerApparent, EnergyFlow.Import, EnergyType.Normal);
                Assert.Equal(8421500m, objMeter.Readings.Value(PHASE.All));              // 8421.5, scale +3

                // The meter has no writable setting: its CT size is the "0100" of H8035-0100-2
                Assert.Equal(100m, objMeter.GetCTPrimary(PHASE.All));
            }
        }

        [Fact]
        public void E54ReadsAndSetsItsPulseOutput()
        {
            using (EnergyMeter objMeter = Start(UNIT_E54))
            {
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                // PHASE.All is the phase average: (17.6 + 18.1 + 17.9) / 3 = 17.87.
                Assert.Equal(new[] { 17.87m, 17.6m, 18.1m, 17.9m }, Values(objMeter.Readings, PHASE.All, PHASE.A, PHASE.B, PHASE.C));
                objMeter.ReadInstant(PARAMETER.PowerActive, QUALITY.None, RANGE.Normal);
                Assert.Equal(new[] { 12260m, 4020.5m }, Values(objMeter.Readings, PHASE.All, PHASE.A));
                // Energy and pulse output under the names the Energy screen uses (the E54 calls it kWh)
                objMeter.ReadAccumulated(PARAMETER.ENERGY_REAL, EnergyFlow.Delivered, EnergyType.Permanent);
                // Both the total and phase A are read as 64-bit integers.
                Assert.Equal(new[] { 15384300m, 5120400m }, Values(objMeter.Readings, PHASE.All, PHASE.A));  // INT64

                clsPulseConfig objConfig = new clsPulseConfig(PARAMETER.ENERGY_REAL, EnergyFlow.Delivered);
                objConfig.SetPulse(100m, true, 50);
                // Writes pulse output 1 and reads it back; equality covers the parameter, flow and
                // the three values given to SetPulse.
                objMeter.SetPulseConfiguration(1, objConfig);
                Assert.Equal(objConfig, objMeter.GetPulseConfiguration(1));
            }
        }

        /******************** Rules and error paths the jobs rest on ********************/
        [Theory]
        [InlineData(UNIT_E3X, 4)]
        [InlineData(UNIT_E3X_CIRCUIT, 4)]
        [InlineData(UNIT_E60, 89)]
        [InlineData(UNIT_E54, 89)]
        public void StartupFailsOnAWrongDeviceID(int iUnit, int iIDRegister)
        {
            // Join leaves the driver unstarted, so the ID check runs only in the Startup call made
            // inside the test.
            using (EnergyMeter objMeter = Join(iUnit))
            {
                // The ID register differs by driver (4 or 89); writing 1 there makes Startup see a
                // device it does not accept.
                WithRegister(iUnit, iIDRegister, 1, () =>
                {
                    // ThrowsAny accepts any exception type, so only the message is pinned.
                    Exception xp = Assert.ThrowsAny<Exception>(() => objMeter.Startup());
                    Assert.Contains("Invalid Device ID = 1", xp.Message);
                });
            }
        }

        [Theory]
        [InlineData(UNIT_E3X_CIRCUIT, 4)]
        [InlineData(UNIT_E60, 89)]
        [InlineData(UNIT_E54, 89)]
        public void StartupTriedAgainAfterAWrongDeviceIDIsPutRightWorks(int iUnit, int iIDRegister)
        {
            // Unlike the previous theory, this one leaves out UNIT_E3X.
            using (EnergyMeter objMeter = Join(iUnit))
            {
                // WithRegister restores the ID word as soon as this lambda returns, so the Restore
                // and Startup below see the preset ID again.
                WithRegister(iUnit, iIDRegister, 1, () => Assert.ThrowsAny<Exception>(() => objMeter.Startup()));

                // frmMain's "restore the Device ... and try again"
                objMeter.Restore();
                objMeter.Startup();
                objMeter.ReadInstant(PARAMETER.Current, QUALITY.None, RANGE.Normal);
                // A valid phase A current shows that the second Startup left the driver fully
                // usable.
                Assert.True(objMeter.Readings.IsValid(PHASE.A));
            }
        }

        [Fact]
        public void ZallanexDemandAlarmCodesDecodeToTheKeysTheyWereEncodedFrom()
        {
            // PelraroE60 places its alarms by FindAlarmValue's codes; FindAlarmKey reads a code back
            MethodInfo fnValue = typeof(Zallanex).GetMethod("FindAlarmValue", BindingFlags.Static | BindingFlags.NonPublic);
            // Both methods are private and static, so they are reached by reflection with a null
            // target.
            MethodInfo fnKey = typeof(Zallanex).GetMethod("FindAlarmKey", BindingFlags.Static | BindingFlags.NonPublic);
            // Covers every pairing of three parameters and three demand kinds, nine keys in all.
            foreach (PARAMETER eParameter in new[] { PARAMETER.VA, PARAMETER.var, PARAMETER.W })
                foreach (Demand eDemand in new[] { Demand.Present, Demand.Predicted, Demand.Last })
                {
                    clsAlarmKey objKey = new clsAlarmKey(eParameter, eDemand);
                    // Invoke returns object, so the code is wrapped in an object[] argument for
                    // FindAlarmKey; clsAlarmKey equality must then match the starting key.
                    Assert.Equal(objKey, fnKey.Invoke(null, new[] { fnValue.Invoke(null, new object[] { objKey }) }));
                }
        }

        [Theory]
        [InlineData(UNIT_E50, Origin.Float, 306, 0x7FC0, 0x0000)]      // float NaN
        [InlineData(UNIT_E50, Origin.Integer, 25, 0x8000)]             // Int16 with its NaN value
        [InlineData(UNIT_H80XX, Origin.Integer, 7, 0xFFFF)]            // the H80xx "unavailable" word
        public void AValueTheMeterMarksInvalidReadsAsInvalid(int iUnit, Origin eOrigin, int iRegister, params int[] lstWords)
        {
            // The case data puts the value in the register that the chosen origin makes the driver
            // read for frequency.
            using (EnergyMeter objMeter = Start(iUnit))
            {
                // The register origin of the program's options, as ctlDeviceIO sets it
                objMeter.PointOfOrigin = eOrigin;
                // params gathers the trailing InlineData values, so the float case writes two
                // words and the integer cases write one; ConvertAll narrows each to ushort, and
                // every value fits.
                WithRegisters(iUnit, iRegister, Array.ConvertAll(lstWords, i => (ushort)i), () =>
                {
                    objMeter.ReadInstant(PARAMETER.Frequency, QUALITY.None, RANGE.Normal);
                    // The reading must be marked invalid, not decoded as a number.
                    Assert.True(objMeter.Readings.IsInvalid(PHASE.All));
                });
            }
        }

        [Fact]
        public void E3xFactoryResetIsTakenThoughThePanelSendsNoReply()
        {
            using (EnergyMeter objMeter = Start(UNIT_E3X))
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E3X))
            {
                // Reset must return normally although the unit does not reply.
                objMeter.Reset();
                // Reading the register directly shows the reset command reached the unit.
                Assert.Equal(12345, objLink.ReadValue(294));
            }
        }

        [Fact]
        public void E5xLogDownloadLeavesTheLogSettingsAsTheyWere()
        {
            using (EnergyMeter objMeter = Start(UNIT_E50))
            {
                // The log is disabled before the download so the test can check that the download
                // leaves it disabled.
                objMeter.DataLog.Enabled = false;
                try
                {
                    Download(objMeter);
                    // The download may change the log settings while it runs, but it must put them
                    // back.
                    Assert.False(objMeter.DataLog.Enabled);
                }
                finally
                {
                    // Re-enabling the log restores the unit's preset state for the other tests.
                    objMeter.DataLog.Enabled = true;
                }
            }
        }

        [Theory]
        [InlineData(UNIT_E20_BI)]
        [InlineData(UNIT_E20_UNI)]
        public void E20LogChannelsMovedAndDeletedAreWrittenWithTheFreeSlotFilled(int iUnit)
        {
            using (EnergyMeter objMeter = Start(iUnit))
            using (Interface.Interface objLink = objStandIn.Link(iUnit))
            {
                // The six channel words are captured first, both to build the expected layout and
                // to restore the block afterwards.
                ushort[] lstChannels = objLink.ReadBlock(4245, 6);
                // ctlMeterLogging's list: clock, digital word, six channels; Up on the last channel, Delete on the first
                List<clsReadingKey> lstKeys = new List<clsReadingKey>(objMeter.DataLog.GetParameterList());
                // The list is clock, digital word, then channels at indexes 2 to 7; Reverse(6, 2)
                // swaps the last two channels, [4] and [5].
                lstKeys.Reverse(6, 2);
                // Removing index 2 drops the first channel, [0], leaving [1], [2], [3], [5], [4].
                lstKeys.RemoveAt(2);
                // Writing back the same words changes nothing now, but it makes sure they are
                // restored after SetParameterList overwrites them.
                WithRegisters(iUnit, 4245, lstChannels, () =>
                {
                    objMeter.DataLog.ValidateParameterList(lstKeys);
                    objMeter.DataLog.SetParameterList(lstKeys);
                    // The five remaining channels move to the front, and the freed sixth slot is
                    // filled with 0x0401.
                    Assert.Equal(new ushort[] { lstChannels[1], lstChannels[2], lstChannels[3], lstChannels[5], lstChannels[4], 0x0401 },
                        objLink.ReadBlock(4245, 6));
                    // ... and the tab's list read again from the meter: the remaining channels, no fill
                    List<clsReadingKey> lstBack = objMeter.DataLog.GetParameterList();
                    // Register is a nullable int, hence int?[]; GetRange skips the clock and
                    // digital word, and the fill word must not appear as a channel.
                    Assert.Equal(new int?[] { lstChannels[1], lstChannels[2], lstChannels[3], lstChannels[5], lstChannels[4] },
                        lstBack.GetRange(2, lstBack.Count - 2).ConvertAll(objKey => objKey.Register));
                });
            }
        }

        [Fact]
        public void LoggingTabAddsAQuantityThatTheE50Logs()
        {
            using (EnergyMeter objMeter = Start(UNIT_E50))
            {
                // The register origin of the program's options, as ctlDeviceIO sets it; the tab shown and filled as frmMain does
                objMeter.PointOfOrigin = Origin.Float;
                // Declared outside the lambda so the list can be checked after the UI-thread work
                // returns.
                ListBox lstSelections = null;
                // The control is created, shown and used on the UI thread that ProgramTests
                // provides.
                ProgramTests.RunOnUiThread(() =>
                {
                    using (Form frmHost = new Form())
                    {
                        ctlMeterLogging ctlLogging = new ctlMeterLogging();
                        frmHost.Controls.Add(ctlLogging);
                        frmHost.Show();
                        // The tab's private device and settings fields are set directly, as the
                        // owning form would set them.
                        SetField(ctlLogging, "objDevice", objMeter);
                        SetField(ctlLogging, "objSettings", new clsDeviceSettings());
                        ctlLogging.UpdateSettings();

                        // Energy flow, kVAh, Import, Total
                        Field<ComboBox>(ctlLogging, "cboParameter").SelectedItem = PARAMETER.ApparentPower;
                        Field<ComboBox>(ctlLogging, "cboMiscellaneous").SelectedItem = EnergyFlow.Import;
                        // The click handler is private, so it is invoked by reflection with a null
                        // sender.
                        typeof(ctlMeterLogging).GetMethod("btnAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ctlLogging, new object[] { null, EventArgs.Empty });
                        lstSelections = Field<ListBox>(ctlLogging, "lstSelections");
                    }
                });
                // Three items were already in the list, and the Add click appends the fourth at
                // index 3.
                Assert.Equal(4, lstSelections.Items.Count);
                Assert.Equal(309, ((clsReadingKey)lstSelections.Items[3]).Register);      // float kVAh import
            }
        }

        [Fact]
        public void E5xSystemVoltageIsTheSettingThatTheSettingsTabAsksFor()
        {
            using (EnergyMeter objMeter = Start(UNIT_E50))
            {
                // 400 is the preset value, and the finally block writes it back.
                Assert.Equal(400m, objMeter.GetNominalLevel(PARAMETER.VOLTAGE));
                objMeter.SetNominalLevel(PARAMETER.VOLTAGE, 480m);
                try
                {
                    // Reading back 480 shows the setter and getter use the same register.
                    Assert.Equal(480m, objMeter.GetNominalLevel(PARAMETER.VOLTAGE));
                }
                finally
                {
                    objMeter.SetNominalLevel(PARAMETER.VOLTAGE, 400m);
                }
            }
        }

        [Fact]
        public void E3xFlexCircuitsAreWrittenThoughTheTableClearSendsNoReply()
        {
            using (EnergyMeter objMeter = Start(UNIT_E3X))
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E3X))
            {
                // Circuit 1 takes terminals 1, 3 and 5, and circuit 2 takes terminals 2 and 4.
                clsCircuit objThreePole = new clsCircuit(new[] { 1, 3, 5 });
                objThreePole.ID = 1;
                clsCircuit objTwoPole = new clsCircuit(new[] { 2, 4 });
                objTwoPole.ID = 2;
                // The whole 46-word table is saved and restored around the write.
                WithRegisters(UNIT_E3X, 62067, objLink.ReadBlock(62067, 46), () =>
                {
                    objMeter.DefineCircuits(new[] { objThreePole, objTwoPole });
                    // Each terminal's word holds its circuit ID: terminals 1 to 5 read 1, 2, 1, 2,
                    // 1, and unused terminal 6 reads 0.
                    Assert.Equal(new ushort[] { 1, 2, 1, 2, 1, 0 }, objLink.ReadBlock(62067, 6));
                });
            }
        }

        [Fact]
        public void TariffPanelGivesBackTheE60Configuration()
        {
            using (EnergyMeter objMeter = Start(UNIT_E60))
            {
                clsTariffConfig objConfig = objMeter.GetTariffConfiguration();
                ctlConfigPanelTariff ctlPanel = new ctlConfigPanelTariff();
                ctlPanel.SetConfiguration(objConfig);
                // GetConfiguration returns a base type, so the result is cast back to
                // clsTariffConfig.
                clsTariffConfig objBack = (clsTariffConfig)ctlPanel.GetConfiguration();
                // Mode is pinned to Command, while count and rate-0 are compared with what the
                // unit reported.
                Assert.Equal(TariffControl.Command, objBack.TariffMode);
                Assert.Equal(objConfig.TariffCount, objBack.TariffCount);
                Assert.Equal(objConfig.AllowRate0, objBack.AllowRate0);
            }
        }

        [Fact]
        public void LatchedAlarmPanelGivesBackTheE3xAlarmsWhileTheWaitBoxDisablesTheWindow()
        {
            using (EnergyMeter objMeter = Start(UNIT_E3X))
            {
                // Delays HHigh..Off, then thresholds HHigh..LLow in tenths of an amp
                WithRegisters(UNIT_E3X, 164, new ushort[] { 10, 20, 30, 40, 5, 6, 900, 800, 200, 100 }, () =>
                {
                    // The alarm config is read from the ten seeded words, so the panel works with
                    // known delays and thresholds.
                    clsAlarmConfig objConfig = objMeter.GetAlarmConfiguration(new clsAlarmKey(PARAMETER.Current, AlarmTrigger.MultiLatch));
                    using (Form frmMainWindow = new Form())
                    {
                        ctlConfigPanelAlarmLatch ctlPanel = new ctlConfigPanelAlarmLatch();
                        frmMainWindow.Controls.Add(ctlPanel);
                        ctlPanel.SetConfiguration(objConfig);
                        // Clipboard paste runs while frmWait is up; under Mono that disables the main window
                        frmMainWindow.Enabled = false;
                        // Configs are compared through ToString; disabling the parent form must
                        // not change what the panel returns.
                        Assert.Equal(objConfig.ToString(), ctlPanel.GetConfiguration().ToString());
                    }
                });
            }
        }

        [Fact]
        public void AlarmWrittenOnTheTieredTabIsWhatCopySettingsTakes()
        {
            using (EnergyMeter objMeter = Start(UNIT_E3X))
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E3X))
            {
                // The whole 164 to 173 block is saved, which covers register 171 written below.
                WithRegisters(UNIT_E3X, 164, objLink.ReadBlock(164, 10), () =>
                {
                    // Latching current panel: High 66.6, then Accept
                    clsAlarmKey objKey = new clsAlarmKey(PARAMETER.CURRENT, AlarmTrigger.Instantaneous);
                    clsAlarmConfig objConfig = objMeter.GetAlarmConfiguration(objKey);
                    // The high threshold is set only on the config object; nothing reaches the
                    // unit until WriteAlarmConfig runs.
                    objConfig.SetLevelThreshold(AlarmLevel.High, 66.6m);
                    clsDeviceSettings objSettings = new clsDeviceSettings();
                    ctlMeterTieredAlarms ctlAlarms = new ctlMeterTieredAlarms();
                    // ctlMeterTieredAlarms is used without being shown; its private fields are set
                    // by reflection.
                    SetField(ctlAlarms, "objDevice", objMeter);
                    SetField(ctlAlarms, "objSettings", objSettings);
                    Field<ctlConfigPanelAlarmTiered[]>(ctlAlarms, "lstAlarmPanels")[0].SetConfiguration(objConfig);
                    // WriteAlarmConfig is private and takes the panel index, 0 here.
                    typeof(ctlMeterTieredAlarms).GetMethod("WriteAlarmConfig", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ctlAlarms, new object[] { 0 });
                    // Thresholds are stored in tenths of an amp, so 66.6 is written as 666.
                    Assert.Equal(666, objLink.ReadBlock(171, 1)[0]);
                    // the settings that Copy Settings to Clipboard takes
                    objSettings.SelectSource(objMeter.Circuit);
                    // The ?. operator turns a missing config into a null string, so the assertion
                    // fails instead of throwing.
                    Assert.Equal(objConfig.ToString(), objSettings.GetAlarmConfiguration(objKey)?.ToString());

                    // High typed as 77.7 on a machine whose culture writes a decimal comma
                    NumericBox numHigh = Field<NumericBox>(Field<ctlConfigPanelAlarmTiered[]>(ctlAlarms, "lstAlarmPanels")[0], "numThreshHigh");
                    CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    try
                    {
                        numHigh.Text = "77.7";
                        // The Leave handler is run by hand, as leaving the box would run it.
                        typeof(NumericBox).GetMethod("NumericBox_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(numHigh, new object[] { null, EventArgs.Empty });
                        typeof(ctlMeterTieredAlarms).GetMethod("WriteAlarmConfig", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ctlAlarms, new object[] { 0 });
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = objCulture;
                    }
                    // 777 means "77.7" was read as 77.7 amps despite the comma culture; parsing it
                    // as 777 amps would give 7770.
                    Assert.Equal(777, objLink.ReadBlock(171, 1)[0]);
                });
            }
        }

        /******************** Helpers ********************/
        static EnergyMeter SelectDriver(int iUnit, string[] lstIDStrings)
        {
            // Maps each unit constant to its driver class; an unknown unit gives null.
            switch (iUnit)
            {
                case UNIT_E3X: return new PelraroE3x(lstIDStrings);
                case UNIT_E3X_CIRCUIT: return new PelraroE3xCircuit(lstIDStrings);
                case UNIT_E50: return new PelraroE50(lstIDStrings);
                case UNIT_E51: return new PelraroE51(lstIDStrings);
                case UNIT_E20_BI: return new PelraroE20_Bi(lstIDStrings);
                case UNIT_E20_UNI: return new PelraroE20_Uni(lstIDStrings);
                case UNIT_E60: return new PelraroE60(lstIDStrings);
                case UNIT_H80XX: return new PelraroH80xx(lstIDStrings);
                case UNIT_E54: return new PelraroE54(lstIDStrings);
                default: return null;
            }
        }

        // The driver frmMain.SelectDriver makes from the unit's ID strings, joined to a link as
        // ScanNetwork joins it, not yet started
        EnergyMeter Join(int iUnit)
        {
            // This link becomes the driver's own connection; WithRegisters and the raw reads open
            // separate links.
            Interface.Interface objLink = objStandIn.Link(iUnit);
            // The driver class is chosen by unit number, and the ID strings the unit reports are
            // passed to its constructor.
            EnergyMeter objMeter = SelectDriver(iUnit, objLink.DeviceID());
            objMeter.SetInterface(objLink);
            // FlexibleOrigin is set before any Startup, so it is already on when Start starts the
            // driver.
            objMeter.FlexibleOrigin = true;
            return objMeter;
        }

        // ... then started; a multipoint panel with no stored circuits defines its own
        EnergyMeter Start(int iUnit)
        {
            EnergyMeter objMeter = Join(iUnit);
            // Startup must run before any read; the tests that expect it to fail call Join alone
            // instead.
            objMeter.Startup();
            // Only multipoint drivers with no circuits yet get the default set from
            // DefineCircuits(null).
            if (objMeter.GetAttribute(EnergyMeter.MeterAttribute.Multipoint) && objMeter.CircuitCount == 0)
                objMeter.DefineCircuits(null);
            return objMeter;
        }

        // Runs fnTest with registers of the unit set through a raw link, then puts them back
        void WithRegisters(int iUnit, int iRegister, ushort[] lstWords, Action fnTest)
        {
            // This raw link is separate from the driver's link and is disposed when WithRegisters
            // returns.
            using (Interface.Interface objLink = objStandIn.Link(iUnit))
            {
                // Saves exactly as many words as are about to be written.
                ushort[] lstSaved = objLink.ReadBlock(iRegister, lstWords.Length);
                objLink.WriteBlock(iRegister, lstWords);
                try
                {
                    fnTest();
                }
                finally
                {
                    // The finally block restores the words even when fnTest throws or an assertion
                    // fails.
                    objLink.WriteBlock(iRegister, lstSaved);
                }
            }
        }

        void WithRegister(int iUnit, int iRegister, ushort iValue, Action fnTest)
        {
            // Single-word form of WithRegisters.
            WithRegisters(iUnit, iRegister, new[] { iValue }, fnTest);
        }

        // ctlMeterDemand's write and read back of the power demand
        static void AssertDemandIsWritten(EnergyMeter objMeter, clsDemandConfig objConfig, int iSubIntervals, decimal dMinutes)
        {
            // This SetInterval overload takes a subinterval count and minutes, for example 3 and
            // 5m.
            objConfig.SetInterval(iSubIntervals, dMinutes);
            objMeter.SetDemandConfiguration(PARAMETER.Power, objConfig);
            // Equality must cover both the mode and the interval values.
            Assert.Equal(objConfig, objMeter.GetDemandConfiguration(PARAMETER.Power));
        }

        // ctlMeterLogging's "all records" download, waited for as frmMain waits for LogCompleted
        static object[,] Download(EnergyMeter objMeter)
        {
            // The handler stores the completion error here so it can be checked after the wait.
            Exception objError = null;
            using (ManualResetEvent evtDone = new ManualResetEvent(false))
            {
                // A null exception argument means the download completed without error.
                clsDataLog.LogCompletedHandler fnCompleted = (objSender, xp) => { objError = xp; evtDone.Set(); };
                // The handler is attached before InitDownload so a completion raised right away is
                // not missed.
                objMeter.DataLog.LogCompleted += fnCompleted;
                try
                {
                    // InitDownload(0) asks for all records and must report a positive result.
                    Assert.True(objMeter.DataLog.InitDownload(0) > 0);
                    // Waits up to 20 seconds; a timeout fails the assertion instead of hanging the
                    // test.
                    Assert.True(evtDone.WaitOne(20000));
                }
                finally
                {
                    // The handler is detached in finally so a later download on the same driver
                    // does not signal a disposed event.
                    objMeter.DataLog.LogCompleted -= fnCompleted;
                }
            }
            Assert.Null(objError);
            // Records holds the downloaded rows that Row slices.
            return objMeter.DataLog.Records;
        }

        /// <summary>
        /// Internal so that other test classes can read private fields too.
        /// </summary>
        internal static T Field<T>(object objOwner, string strName)
        {
            return (T)FieldInfo(objOwner, strName).GetValue(objOwner);
        }

        static void SetField(object objOwner, string strName, object objValue)
        {
            FieldInfo(objOwner, strName).SetValue(objOwner, objValue);
        }

        static FieldInfo FieldInfo(object objOwner, string strName)
        {
            // GetField with NonPublic does not return a base class's private fields, so the loop
            // walks up the type chain; an unknown name ends in a NullReferenceException once the
            // walk passes System.Object.
            for (Type typ = objOwner.GetType(); ; typ = typ.BaseType)
            {
                FieldInfo objField = typ.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (objField != null) return objField;
            }
        }

        static decimal[] Values(PhaseReadings objReadings, params PHASE[] lstPhases)
        {
            // The result is in the same order as lstPhases.
            return Array.ConvertAll(lstPhases, ePhase => objReadings.Value(ePhase));
        }

        static object[] Row(object[,] lstRecords, int iRecord)
        {
            // GetLength(1) is the column count, so every slot of the record is copied.
            object[] lstRow = new object[lstRecords.GetLength(1)];
            for (int i = 0; i < lstRow.Length; i++)
                lstRow[i] = lstRecords[iRecord, i];
            return lstRow;
        }

        static DateTime Time(int iHour, int iMinute)
        {
            // Builds a timestamp on one fixed day with seconds set to zero, so expected rows
            // compare equal to the DateTime values the download returns.
            return new DateTime(2024, 5, 1, iHour, iMinute, 0);
        }
    }
}
