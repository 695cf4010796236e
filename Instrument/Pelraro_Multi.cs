/*
 * Two register caches let a multi-circuit meter fetch many values in one link transaction and then
 * answer per-register lookups from memory. clsReadingsCache holds float readings and
 * clsChannelsCache holds 16-bit channel settings. Both are built on an EnergyMeter whose circuits
 * Initialize walks once to precompute register bases for circuits with IDs below 100. New then
 * performs the bulk read, and Fetch returns single values by absolute register address. Initialize
 * must run before New. Setting Start, or a read that throws, leaves the cache invalid, so Fetch
 * returns false until New succeeds.
 */
using System;
using System.Collections.Generic;

namespace Instrument
{
    public abstract class Pelraro_Multi : PelraroMeter
    {
        /// <summary>
        /// Caches the readings for performance as status changes.
        /// </summary>
        protected clsReadingsCache objReadingsCache;
        /// <summary>
        /// Caches the channel registers to support reading in blocks.
        /// </summary>
        protected clsChannelsCache objChannelsCache;

        #region Public members



        /// <summary>
        /// Channel current transformer size.
        /// </summary>
        public virtual UInt16[] ChannelCTSizes{get;set;}
        /// <summary>
        /// Channel breaker sizes.
        /// </summary>
        public virtual UInt16[] ChannelBreakers{get;set;}
        /// <summary>
        /// Channel circuit number.
        /// </summary>
        public virtual UInt16[] ChannelCircuits{get;set;}
        /// <summary>
        /// Towards which phase is it pointed? (A, B, or C; not T1, T2, T3 or T4.)
        /// </summary>
        public virtual UInt16[] ChannelPhases {get;set;}

        #endregion

        #region Cache class
        /// <summary>
        /// Float cache that uses the circuit type holding a majority of circuits to choose the
        /// read. Type 0 reads registers scattered across each circuit and terminal; any other type
        /// reads one contiguous block of ChannelCount values.
        /// </summary>
        protected class clsReadingsCache
        {
            private EnergyMeter objDevice;
            /// <summary>
            /// Absolute addresses from the last scattered read; position i here matches
            /// lstValues[i], which is how Fetch finds a value.
            /// </summary>
            private List<int> lstFlexCkts;
            private object[] lstValues;
            /// <summary>
            /// Register bases for circuits with IDs below 100 and their terminals; only the first
            /// iFlexCount entries are filled. The array holds ChannelCount * 2 entries, so circuits
            /// plus terminals must fit in that.
            /// </summary>
            private int[] lstFlexOffsets;
            /// <summary>
            /// Cache state.
            /// </summary>
            private bool bValid;
            private bool bStart;

            private int iRegisterOffset;
            /// <summary>
            /// Stays -1 when no type holds a majority, and -1 makes New return with the cache
            /// invalid.
            /// </summary>
            private int iCircuitType = -1;
            private int[] lstCircuitTypes;

            private int iFlexCount;

            public clsReadingsCache(EnergyMeter objDevice)
            {
                this.objDevice = objDevice;
            }

            public void Initialize()
            {
                iFlexCount = 0;

                lstFlexOffsets = new int[objDevice.ChannelCount * 2];

                lstCircuitTypes = new int[4];

                foreach (clsCircuit iter in objDevice)
                {
                    // Buckets circuits by hundreds, so ID 42 counts as type 0 and ID 215 as type
                    // 2; with four buckets, IDs must be below 400.
                    lstCircuitTypes[iter.ID / 100]++;

                    if (iter.ID < 100)
                    {
                        // One base per circuit plus one per terminal, 200 apart: ID 2 with
                        // terminals 0 and 1 gives 11000, 11200 and 11400.
                        lstFlexOffsets[iFlexCount++] = 10000 + 1000 * (iter.ID - 1);

                        foreach (clsCircuit.xTerminal iter2 in iter)
                        {
                            lstFlexOffsets[iFlexCount++] = 10000 + 1000 * (iter.ID - 1) + 200 * (iter2.Index + 1);
                        }
                    }
                }

                iCircuitType = -1;

                for (int i = 0; i < 4; ++i)
                {
                    // A type wins only with strictly more than half of the circuits: with
                    // CircuitCount 6, a bucket of 4 beats 3, while 3 of 6 never wins.
                    if (lstCircuitTypes[i] > System.Math.Abs(objDevice.CircuitCount) / 2)
                    {
                        iCircuitType = i;
                        break;
                    }
                }
            }

            public void New(params int[] lstRegisterOffsets)
            {
                bValid = false;
                bStart = false;

                // lstRegisterOffsets is indexed by circuit type; a missing or negative entry means
                // that type has no register here, so the cache stays invalid.
                if (iCircuitType < 0 ||
                    iCircuitType >= lstRegisterOffsets.Length || lstRegisterOffsets[iCircuitType] < 0)
                {
                    return;
                }

                if (0 == iCircuitType)
                {
                    lstFlexCkts = new List<int>(iFlexCount);

                    // Keeps only the position within a 200-register group: 10234 becomes 34, so
                    // the bases above become 11034, 11234 and 11434.
                    iRegisterOffset = lstRegisterOffsets[0] % 10000 % 200;


                    for (int i = 0; i < iFlexCount; ++i)
                    {
                        lstFlexCkts.Add(lstFlexOffsets[i] + iRegisterOffset);
                    }


                    try
                    {
                        // bValid is set only after the read returns, so an exception leaves the
                        // cache invalid and Fetch yields NaN and false.
                        lstValues = objDevice.objLink.ReadScattered(typeof(float), lstFlexCkts.ToArray());

                        bValid = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    iRegisterOffset = lstRegisterOffsets[iCircuitType];

                    try
                    {
                        lstValues = objDevice.objLink.ReadBlock(iRegisterOffset, objDevice.ChannelCount, typeof(float));

                        bValid = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public bool Start
            {
                get
                {
                    return bStart;
                }

                set
                {
                    // Setting Start in either direction drops the cached values; New clears Start
                    // again.
                    bStart = value;
                    bValid = false;
                }
            }

            public bool Fetch(int iRegister, out float fValue)
            {
                int iIndex;

                fValue = float.NaN;

                if (bValid)
                {
                    if (0 == iCircuitType)
                    {
                        // Linear search for an exact address match; an address that was not in the
                        // scattered read returns false.
                        iIndex = lstFlexCkts.FindIndex(delegate(int obj)
                        {
                            return obj == iRegister;
                        });

                        if (iIndex >= 0)
                        {
                            fValue = (float)lstValues[iIndex];

                            return true;
                        }
                    }
                    else
                    {
                        // Each float takes two registers: with offset 3000, register 3006 maps to
                        // index 3; register 3007 also maps to 3 through integer division.
                        iIndex = (iRegister - iRegisterOffset) / 2;

                        if (iIndex >= 0 && iIndex < lstValues.Length)
                        {
                            fValue = (float)lstValues[iIndex];

                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// UInt16 cache for channel settings that, where it can, reads the flexible-circuit and
        /// channel address ranges in one block; otherwise it uses a scattered read or a plain
        /// channel block.
        /// </summary>
        protected class clsChannelsCache
        {
            private EnergyMeter objDevice;
            private List<int> lstFlexCkts;
            private object[] lstValues;
            private int[] lstFlexOffsets;
            /// <summary>
            /// Cache state.
            /// </summary>
            private bool bValid;
            private bool bStart;

            private int iRegisterOffset;

            private int iFlexCount;
            /// <summary>
            /// Nonzero only when one block covers both addresses; Fetch uses zero here to choose
            /// the scattered-address lookup.
            /// </summary>
            private int iAddressSpan;

            public clsChannelsCache(EnergyMeter objDevice)
            {
                this.objDevice = objDevice;
            }
            public void Initialize()
            {
                iFlexCount = 0;

                lstFlexOffsets = new int[objDevice.ChannelCount * 2];

                foreach (clsCircuit iter in objDevice)
                {
                    if (iter.ID < 100)
                    {
                        lstFlexOffsets[iFlexCount++] = 10000 + 1000 * (iter.ID - 1);

                        foreach (clsCircuit.xTerminal iter2 in iter)
                        {
                            lstFlexOffsets[iFlexCount++] = 10000 + 1000 * (iter.ID - 1) + 200 * (iter2.Index + 1);
                        }
                    }
                }
            }

            public void New(int iFlexAddr, int iChannelAddr)
            {
                // Reset first so that a failed span check leaves zero, which steers Fetch away
                // from block indexing for the scattered read.
                iAddressSpan = 0;

                bValid = false;
                bStart = false;

                int iTmpSpan = iChannelAddr - iFlexAddr + 1;

                // A span of 1 to 125 registers is read as one block: flex address 200 and channel
                // address 250 give a span of 51.
                if (iTmpSpan > 0 && iTmpSpan <= 125)
                {
                    iRegisterOffset = iFlexAddr;

                    iAddressSpan = iTmpSpan;

                    try
                    {
                        lstValues = objDevice.objLink.ReadBlock(iRegisterOffset, iAddressSpan, typeof(UInt16));

                        bValid = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (iFlexCount > 0)
                {
                    lstFlexCkts = new List<int>(iFlexCount);

                    // Same reduction as in clsReadingsCache: 10234 keeps position 34 within its
                    // 200-register group.
                    iRegisterOffset = iFlexAddr % 10000 % 200;


                    for (int i = 0; i < iFlexCount; ++i)
                    {
                        lstFlexCkts.Add(lstFlexOffsets[i] + iRegisterOffset);
                    }


                    try
                    {
                        lstValues = objDevice.objLink.ReadScattered(typeof(UInt16), lstFlexCkts.ToArray());

                        bValid = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // With no circuits below ID 100, only the channel block of ChannelCount values
                    // is read, starting at the channel address.
                    iRegisterOffset = iChannelAddr;

                    try
                    {
                        lstValues = objDevice.objLink.ReadBlock(iRegisterOffset, objDevice.ChannelCount, typeof(UInt16));

                        bValid = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public bool Start
            {
                get
                {
                    return bStart;
                }

                set
                {
                    bStart = value;
                    bValid = false;
                }
            }

            public bool Fetch(int iRegister, out UInt16 iValue)
            {
                int iIndex;

                iValue = default(UInt16);

                if (bValid)
                {
                    // The address-match lookup applies only after a scattered read, which is when
                    // flexible circuits exist and no spanning block was read.
                    if (iFlexCount > 0 && 0 == iAddressSpan)
                    {
                        iIndex = lstFlexCkts.FindIndex(
                            delegate(int obj)
                            {
                                return obj == iRegister;
                            });

                        if (iIndex >= 0)
                        {
                            iValue = (UInt16)lstValues[iIndex];

                            return true;
                        }
                    }
                    else
                    {
                        // One register per UInt16 value, so the index is the plain distance from
                        // the block start: offset 200 and register 250 give index 50.
                        iIndex = iRegister - iRegisterOffset;

                        if (iIndex >= 0 && iIndex < lstValues.Length)
                        {
                            iValue = (UInt16)lstValues[iIndex];

                            return true;
                        }
                    }
                }

                return false;
            }
        }
        #endregion
    }
}
