using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#if UNITY_64
    #pragma warning disable CS8981 //The type name only contains lower-cased ascii characters. Such names may become reserved for the language.
#endif

#pragma warning disable CS0162 //Unreacheable code

namespace Recompiled {
    public static partial class SoTN_main
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsContDataEntry(CpuContext c, IMemory m) {
            PSMemory psm = (PSMemory)m;

            // Register State
            c.SP = c.SP - 264;
            c.A3 = c.A0;
            c.T0 = c.A1;
            psm.WriteU32(c.SP + 248, c.S6);
            c.S6 = c.A2;
            c.A2 = c.SP + 72;
            c.V0 = c.A3 << 16;
            psm.WriteU32(c.SP + 228, c.S1);
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V1 = c.S1 << 2;
            c.V0 = c.T0 << 16;
            psm.WriteU32(c.SP + 224, c.S0);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S0;
            psm.WriteU32(c.SP + 260, c.RA);
            psm.WriteU32(c.SP + 256, c.FP);
            psm.WriteU32(c.SP + 252, c.S7);
            psm.WriteU32(c.SP + 244, c.S5);
            psm.WriteU32(c.SP + 240, c.S4);
            psm.WriteU32(c.SP + 236, c.S3);
            psm.WriteU32(c.SP + 232, c.S2);
            c.At = 0x80090000;
            c.At = c.At + c.V1;
            c.V1 = psm.ReadU32(c.At + 31900);
            c.V0 = c.V0 << 2;
            c.S2 = c.V0 + c.V1;
            c.S7 = psm.ReadU8(c.S2 + 18);
            c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
            c.V0 = c.S7 + c.S2;
            c.A1 = psm.ReadU8(c.V0 + 44);
            c.FP = c.A3;
            psm.WriteU16(c.SP + 144, (ushort)c.T0);
            c.RA = 0x8001E938;
            SsUtGetProgAtr(c, m);
            c.V1 = psm.ReadU8(c.S2 + 39);
            c.V0 = 1;
            bool firstEntry = false;
            if (c.V1 == c.V0) {
                c.V0 = psm.ReadU8(c.S2 + 16);
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A1 = c.S0;
                    c.V0 = 1;
                    psm.WriteU8(c.S2 + 40, (byte)c.S6);
                    psm.WriteU8(c.S2 + 16, (byte)c.V0);
                    firstEntry = true;
                }
            }
            if (firstEntry) {
                c.RA = 0x8001EE08;
                _SsReadDeltaValue(c, m);
                psm.WriteU32(c.S2 + 136, (uint)c.V0);
            } else {
                c.V0 = psm.ReadU8(c.S2 + 41);
                c.V1 = 2;
                if (c.V0 == c.V1) {
                    c.V0 = psm.ReadU8(c.S2 + 19);
                    if (c.V0 == 0) {
                        c.V0 = psm.ReadU8(c.S2 + 20);
                        if (c.V0 == 0) {
                            c.V0 = psm.ReadU8(c.SP + 72);
                            if ((int)c.V0 <= 0) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.S4 = c.S7 + c.S2;
                                c.S3 = c.SP + 88;
                                c.S0 = c.S1 << 16;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.S0 = (uint)((int)c.S0 >> 16);
                                    c.A2 = c.S0;
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001E9D0;
                                    SsUtGetVagAtr(c, m);
                                    c.A2 = c.S0;
                                    c.V0 = c.S6 & 127;
                                    psm.WriteU8(c.SP + 101, (byte)c.V0);
                                    psm.WriteU8(c.SP + 100, (byte)c.V0);
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001E9F0;
                                    SsUtSetVagAtr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 72);
                                    c.S1 = c.S1 + 1;
                                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S0 = c.S1 << 16;
                                }
                                c.S0 = c.S1 << 16;
                            }
                        }
                    }
                    c.V1 = psm.ReadU8(c.S2 + 19);
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        c.V0 = psm.ReadU8(c.S2 + 20);
                        if (c.V0 != 0) {
                            c.V0 = 2;
                        } else {
                            c.V0 = 2;
                            c.V0 = c.S6 - 65;
                            c.V0 = c.V0 & 255;
                            c.V0 = (uint)(c.V0 < 63u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V1 = c.S6 & 255;
                                c.S5 = 0;
                            } else {
                                c.V1 = c.S6 & 255;
                                c.V1 = c.S6 & 255;
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 3;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                if ((int)c.V0 >= 0) {
                                    c.S5 = c.V0 & 57344;
                                } else {
                                    c.S5 = c.V0 & 57344;
                                    c.V0 = c.V0 + 8191;
                                    c.S5 = c.V0 & 57344;
                                }
                            }
                            c.V0 = psm.ReadU8(c.SP + 72);
                            if ((int)c.V0 <= 0) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.S4 = c.S7 + c.S2;
                                c.S3 = c.SP + 88;
                                c.S0 = c.S1 << 16;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.S0 = (uint)((int)c.S0 >> 16);
                                    c.A2 = c.S0;
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001EA9C;
                                    SsUtGetVagAtr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 93);
                                    c.A2 = c.S0;
                                    psm.WriteU8(c.SP + 93, (byte)c.V0);
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001EAB8;
                                    SsUtSetVagAtr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 72);
                                    c.S1 = c.S1 + 1;
                                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S0 = c.S1 << 16;
                                }
                                c.S0 = c.S1 << 16;
                            }
                            c.V1 = psm.ReadU8(c.S2 + 19);
                            c.V0 = 2;
                        }
                    }
                    if (c.V1 != c.V0) {
                        c.A0 = c.FP << 16;
                    } else {
                        c.A0 = c.FP << 16;
                        c.V0 = psm.ReadU8(c.S2 + 20);
                        if (c.V0 != 0) {
                            c.V0 = c.S6 - 64;
                        } else {
                            c.V0 = c.S6 - 64;
                            c.V0 = c.V0 & 255;
                            c.V0 = (uint)(c.V0 < 64u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V1 = c.S6 & 255;
                                c.S5 = 0;
                            } else {
                                c.V1 = c.S6 & 255;
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 3;
                                c.V0 = c.V0 + c.V1;
                                c.S5 = c.V0 << 8;
                            }
                            c.V0 = psm.ReadU8(c.SP + 72);
                            if ((int)c.V0 <= 0) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.S4 = c.S7 + c.S2;
                                c.S3 = c.SP + 88;
                                c.S0 = c.S1 << 16;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.S0 = (uint)((int)c.S0 >> 16);
                                    c.A2 = c.S0;
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001EB4C;
                                    SsUtGetVagAtr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 92);
                                    c.A2 = c.S0;
                                    psm.WriteU8(c.SP + 92, (byte)c.V0);
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S4 + 44);
                                    c.A3 = c.S3;
                                    c.RA = 0x8001EB68;
                                    SsUtSetVagAtr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 72);
                                    c.S1 = c.S1 + 1;
                                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S0 = c.S1 << 16;
                                }
                                c.S0 = c.S1 << 16;
                            }
                            c.A0 = c.FP << 16;
                        }
                    }
                    c.T1 = psm.ReadU16(c.SP + 144);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.T1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8001EB94;
                    _SsReadDeltaValue(c, m);
                    psm.WriteU32(c.S2 + 136, (uint)c.V0);
                    psm.WriteU8(c.S2 + 41, (byte)0);
                } else {
                    c.V0 = psm.ReadU8(c.S2 + 42);
                    if (c.V0 != c.V1) {
                        c.A0 = c.FP << 16;
                        c.T1 = psm.ReadU16(c.SP + 144);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.T1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x8001EE08;
                        _SsReadDeltaValue(c, m);
                        psm.WriteU32(c.S2 + 136, (uint)c.V0);
                    } else {
                        c.A0 = c.FP << 16;
                        c.T0 = psm.ReadU8(c.S2 + 22);
                        c.V0 = 16;
                        if (c.T0 != c.V0) {
                            c.V0 = c.S7 + c.S2;
                            c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                            c.A1 = psm.ReadU8(c.V0 + 44);
                            c.V0 = psm.ReadWordLeft(c.V0, c.SP + 123);
                            c.V0 = psm.ReadWordRight(c.V0, c.SP + 120);
                            c.V1 = psm.ReadWordLeft(c.V1, c.SP + 127);
                            c.V1 = psm.ReadWordRight(c.V1, c.SP + 124);
                            c.A2 = psm.ReadWordLeft(c.A2, c.SP + 131);
                            c.A2 = psm.ReadWordRight(c.A2, c.SP + 128);
                            c.A3 = psm.ReadWordLeft(c.A3, c.SP + 135);
                            c.A3 = psm.ReadWordRight(c.A3, c.SP + 132);
                            psm.WriteWordLeft(c.SP + 47, c.V0);
                            psm.WriteWordRight(c.SP + 44, c.V0);
                            psm.WriteWordLeft(c.SP + 51, c.V1);
                            psm.WriteWordRight(c.SP + 48, c.V1);
                            psm.WriteWordLeft(c.SP + 55, c.A2);
                            psm.WriteWordRight(c.SP + 52, c.A2);
                            psm.WriteWordLeft(c.SP + 59, c.A3);
                            psm.WriteWordRight(c.SP + 56, c.A3);
                            c.V0 = (uint)(short)psm.ReadU16(c.SP + 136);
                            psm.WriteU16(c.SP + 60, (ushort)c.V0);
                            c.A2 = c.T0;
                            c.V1 = psm.ReadU8(c.S2 + 21);
                            c.V0 = c.S6 & 255;
                            psm.WriteU32(c.SP + 68, c.V0);
                            psm.WriteU32(c.SP + 64, c.V1);
                            c.T2 = psm.ReadU16(c.SP + 88);
                            c.A3 = psm.ReadU16(c.SP + 90);
                            c.V0 = psm.ReadWordLeft(c.V0, c.SP + 95);
                            c.V0 = psm.ReadWordRight(c.V0, c.SP + 92);
                            c.V1 = psm.ReadWordLeft(c.V1, c.SP + 99);
                            c.V1 = psm.ReadWordRight(c.V1, c.SP + 96);
                            c.T0 = psm.ReadWordLeft(c.T0, c.SP + 103);
                            c.T0 = psm.ReadWordRight(c.T0, c.SP + 100);
                            c.T1 = psm.ReadWordLeft(c.T1, c.SP + 107);
                            c.T1 = psm.ReadWordRight(c.T1, c.SP + 104);
                            psm.WriteWordLeft(c.SP + 19, c.V0);
                            psm.WriteWordRight(c.SP + 16, c.V0);
                            psm.WriteWordLeft(c.SP + 23, c.V1);
                            psm.WriteWordRight(c.SP + 20, c.V1);
                            psm.WriteWordLeft(c.SP + 27, c.T0);
                            psm.WriteWordRight(c.SP + 24, c.T0);
                            psm.WriteWordLeft(c.SP + 31, c.T1);
                            psm.WriteWordRight(c.SP + 28, c.T1);
                            c.V0 = psm.ReadWordLeft(c.V0, c.SP + 111);
                            c.V0 = psm.ReadWordRight(c.V0, c.SP + 108);
                            c.V1 = psm.ReadWordLeft(c.V1, c.SP + 115);
                            c.V1 = psm.ReadWordRight(c.V1, c.SP + 112);
                            c.T0 = psm.ReadWordLeft(c.T0, c.SP + 119);
                            c.T0 = psm.ReadWordRight(c.T0, c.SP + 116);
                            psm.WriteWordLeft(c.SP + 35, c.V0);
                            psm.WriteWordRight(c.SP + 32, c.V0);
                            psm.WriteWordLeft(c.SP + 39, c.V1);
                            psm.WriteWordRight(c.SP + 36, c.V1);
                            psm.WriteWordLeft(c.SP + 43, c.T0);
                            psm.WriteWordRight(c.SP + 40, c.T0);
                            c.A3 = c.A3 << 16;
                            c.A3 = c.T2 | c.A3;
                            c.RA = 0x8001EDCC;
                            _SsSndSetVabAttr(c, m);
                            c.A0 = c.FP << 16;
                        } else {
                            c.V0 = c.S7 + c.S2;
                            c.V0 = psm.ReadU8(c.SP + 72);
                            if ((int)c.V0 <= 0) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.S0 = c.S7 + c.S2;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = (uint)(short)psm.ReadU16(c.S2 + 76);
                                    c.A1 = psm.ReadU8(c.S0 + 44);
                                    c.V0 = psm.ReadWordLeft(c.V0, c.SP + 123);
                                    c.V0 = psm.ReadWordRight(c.V0, c.SP + 120);
                                    c.V1 = psm.ReadWordLeft(c.V1, c.SP + 127);
                                    c.V1 = psm.ReadWordRight(c.V1, c.SP + 124);
                                    c.A2 = psm.ReadWordLeft(c.A2, c.SP + 131);
                                    c.A2 = psm.ReadWordRight(c.A2, c.SP + 128);
                                    c.A3 = psm.ReadWordLeft(c.A3, c.SP + 135);
                                    c.A3 = psm.ReadWordRight(c.A3, c.SP + 132);
                                    psm.WriteWordLeft(c.SP + 47, c.V0);
                                    psm.WriteWordRight(c.SP + 44, c.V0);
                                    psm.WriteWordLeft(c.SP + 51, c.V1);
                                    psm.WriteWordRight(c.SP + 48, c.V1);
                                    psm.WriteWordLeft(c.SP + 55, c.A2);
                                    psm.WriteWordRight(c.SP + 52, c.A2);
                                    psm.WriteWordLeft(c.SP + 59, c.A3);
                                    psm.WriteWordRight(c.SP + 56, c.A3);
                                    c.V0 = (uint)(short)psm.ReadU16(c.SP + 136);
                                    psm.WriteU16(c.SP + 60, (ushort)c.V0);
                                    c.A2 = c.S1 << 16;
                                    c.A2 = (uint)((int)c.A2 >> 16);
                                    c.V1 = psm.ReadU8(c.S2 + 21);
                                    c.V0 = c.S6 & 255;
                                    psm.WriteU32(c.SP + 68, c.V0);
                                    psm.WriteU32(c.SP + 64, c.V1);
                                    c.T2 = psm.ReadU16(c.SP + 88);
                                    c.A3 = psm.ReadU16(c.SP + 90);
                                    c.V0 = psm.ReadWordLeft(c.V0, c.SP + 95);
                                    c.V0 = psm.ReadWordRight(c.V0, c.SP + 92);
                                    c.V1 = psm.ReadWordLeft(c.V1, c.SP + 99);
                                    c.V1 = psm.ReadWordRight(c.V1, c.SP + 96);
                                    c.T0 = psm.ReadWordLeft(c.T0, c.SP + 103);
                                    c.T0 = psm.ReadWordRight(c.T0, c.SP + 100);
                                    c.T1 = psm.ReadWordLeft(c.T1, c.SP + 107);
                                    c.T1 = psm.ReadWordRight(c.T1, c.SP + 104);
                                    psm.WriteWordLeft(c.SP + 19, c.V0);
                                    psm.WriteWordRight(c.SP + 16, c.V0);
                                    psm.WriteWordLeft(c.SP + 23, c.V1);
                                    psm.WriteWordRight(c.SP + 20, c.V1);
                                    psm.WriteWordLeft(c.SP + 27, c.T0);
                                    psm.WriteWordRight(c.SP + 24, c.T0);
                                    psm.WriteWordLeft(c.SP + 31, c.T1);
                                    psm.WriteWordRight(c.SP + 28, c.T1);
                                    c.V0 = psm.ReadWordLeft(c.V0, c.SP + 111);
                                    c.V0 = psm.ReadWordRight(c.V0, c.SP + 108);
                                    c.V1 = psm.ReadWordLeft(c.V1, c.SP + 115);
                                    c.V1 = psm.ReadWordRight(c.V1, c.SP + 112);
                                    c.T0 = psm.ReadWordLeft(c.T0, c.SP + 119);
                                    c.T0 = psm.ReadWordRight(c.T0, c.SP + 116);
                                    psm.WriteWordLeft(c.SP + 35, c.V0);
                                    psm.WriteWordRight(c.SP + 32, c.V0);
                                    psm.WriteWordLeft(c.SP + 39, c.V1);
                                    psm.WriteWordRight(c.SP + 36, c.V1);
                                    psm.WriteWordLeft(c.SP + 43, c.T0);
                                    psm.WriteWordRight(c.SP + 40, c.T0);
                                    c.A3 = c.A3 << 16;
                                    c.A3 = c.T2 | c.A3;
                                    c.RA = 0x8001ECC4;
                                    _SsSndSetVabAttr(c, m);
                                    c.V0 = psm.ReadU8(c.SP + 72);
                                    c.S1 = c.S1 + 1;
                                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.A0 = c.FP << 16;
                                }
                                c.A0 = c.FP << 16;
                            }
                        }
                        c.T1 = psm.ReadU16(c.SP + 144);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.T1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x8001EDE4;
                        _SsReadDeltaValue(c, m);
                        psm.WriteU32(c.S2 + 136, (uint)c.V0);
                        psm.WriteU8(c.S2 + 42, (byte)0);
                    }
                }
            }
            c.RA = psm.ReadU32(c.SP + 260);
            c.FP = psm.ReadU32(c.SP + 256);
            c.S7 = psm.ReadU32(c.SP + 252);
            c.S6 = psm.ReadU32(c.SP + 248);
            c.S5 = psm.ReadU32(c.SP + 244);
            c.S4 = psm.ReadU32(c.SP + 240);
            c.S3 = psm.ReadU32(c.SP + 236);
            c.S2 = psm.ReadU32(c.SP + 232);
            c.S1 = psm.ReadU32(c.SP + 228);
            c.S0 = psm.ReadU32(c.SP + 224);
            c.SP = c.SP + 264;
        }
    }
}
