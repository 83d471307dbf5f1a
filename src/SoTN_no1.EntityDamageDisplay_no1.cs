using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 136);
        if(c.V0 == 0) {
            c.V1 = 0xFFF00000;
        } else {
            c.V1 = 0xFFF00000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13276);
            c.V0 += c.V1;
            mem.WriteU32(c.S0 + 4, c.V0);
        }
        c.V1 = mem.ReadU16(c.S0 + 44);
        if(c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if(c.V1 == c.V0) {
                c.V0 = 0xFFFF;
                goto l7;
            }
            c.V0 = 0xFFFF;
            goto l13;
        }
        c.V1 = mem.ReadU16(c.S0 + 46);
        c.V0 = 0x9;
        if(c.V1 == c.V0) {
            goto l8;
        }
        c.S1 = mem.ReadU16(c.S0 + 48);
        if(c.V1 != 0) {
            c.S2 = c.S0 + 126;
        } else {
            c.S2 = c.S0 + 126;
            c.A0 = 0x80180000;
            c.A0 += 2492;
            c.RA = 0x801C2FD4;
            InitializeEntity_no1(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = 0xC000;
            if(c.V1 == c.V0) {
                mem.WriteU16(c.S0 + 44, 0);
            } else {
                mem.WriteU16(c.S0 + 44, 0);
                c.V0 = 0x10620000;
                c.V0 |= 0x4DD3;
                c.A2 = c.S1 & 0x3FFF;
                ulong multResult0 = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)(multResult0);
                c.HI = (uint)(multResult0 >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 0xFFFF;
                if(c.A1 == 0) {
                    c.V0 = c.A1 << 5;
                } else {
                    c.V0 = c.A1 << 5;
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V1 = mem.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
                    c.V0 = c.A1 << 5;
                }
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                c.V1 = 0x51EB0000;
                c.V1 |= 0x851F;
                c.V0 = c.T0 & 0xFFFF;
                ulong multResult1 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)(multResult1);
                c.HI = (uint)(multResult1 >> 32);
                mem.WriteU8(c.S0 + 128, (byte)(c.A0));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 0xFFFF;
                if(c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S0 + 126);
                    if(c.V0 == 0) {
                        c.V1 = c.A0 & 0xFFFF;
                        goto l0;
                    }
                    c.V1 = c.A0 & 0xFFFF;
                }
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V1 = mem.ReadU16(c.S0 + 126);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
                c.V1 = c.A0 & 0xFFFF;
                l0:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                c.V1 = 0xCCCC0000;
                c.V1 |= 0xCCCD;
                c.V0 = c.T0 & 0xFFFF;
                ulong multResult2 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)(multResult2);
                c.HI = (uint)(multResult2 >> 32);
                mem.WriteU8(c.S0 + 129, (byte)(c.A0));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 0xFFFF;
                if(c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S2);
                    if(c.V0 == 0) {
                        goto l1;
                    }
                }
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2, (ushort)(c.V0));
                l1:
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V1 = c.A0 & 0xFFFF;
                mem.WriteU8(c.S0 + 130, (byte)(c.A0));
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = mem.ReadU16(c.S2);
                c.V0 = c.S1 & 0x4000;
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S2, (ushort)(c.V1));
                if(c.V0 == 0) {
                    mem.WriteU8(c.S0 + 131, (byte)(c.T0));
                    goto l2;
                }
                mem.WriteU8(c.S0 + 131, (byte)(c.T0));
            }
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        }
        l2:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = mem.ReadU16(c.S0 + 124);
        c.A0 = 4;
        c.RA = 0x801C315C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.V0) >> 16);
        if(c.A0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            mem.WriteU32(c.S0 + 100, c.A0);
            c.A0 = 4;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = mem.ReadU16(c.S2);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if(c.A3 == 0) {
                c.T0 = 0 - c.V0;
            } else {
                c.T0 = 0 - c.V0;
                c.T5 = c.S1 & 0xC000;
                c.T1 = 0x4A;
                c.A2 = 0x52;
                c.T3 = 0x5;
                c.T4 = 0xFFFFFFF0;
                c.V1 = c.S1 & 0x4000;
                c.V0 = c.T2 & 0xFFFF;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if(c.V0 != 0) {
                        c.V0 = 0xC000;
                    } else {
                        c.V0 = 0xC000;
                        if(c.T5 != c.V0) {
                            c.T2 = c.T2 + 1;
                        } else {
                            c.T2 = c.T2 + 1;
                            c.V0 = 0x43;
                            mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                            mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                            c.V0 = 0x59;
                            mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                            mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                            c.V0 = 0xB;
                            mem.WriteU8(c.A3 + 25, (byte)(c.T1));
                            mem.WriteU8(c.A3 + 13, (byte)(c.T1));
                            mem.WriteU8(c.A3 + 49, (byte)(c.A2));
                            mem.WriteU8(c.A3 + 37, (byte)(c.A2));
                            mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                            mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                            mem.WriteU16(c.A3 + 16, (ushort)(0));
                            mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
                            goto l5;
                        }
                        if(c.V1 == 0) {
                            c.V0 = 0x20;
                            goto l6;
                        }
                        c.V0 = 0x20;
                        mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                        mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                        c.V0 = 0x42;
                        mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                        mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                        c.V0 = 0x11;
                        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        c.V0 = 0xFFFFFFE8;
                        mem.WriteU8(c.A3 + 25, (byte)(c.T1));
                        mem.WriteU8(c.A3 + 13, (byte)(c.T1));
                        mem.WriteU8(c.A3 + 49, (byte)(c.A2));
                        mem.WriteU8(c.A3 + 37, (byte)(c.A2));
                        mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                        mem.WriteU16(c.A3 + 16, (ushort)(0));
                        mem.WriteU16(c.A3 + 18, (ushort)(c.V0));
                        goto l5;
                    }
                    mem.WriteU16(c.A3 + 16, (ushort)(c.T0));
                    if(c.V1 == 0) {
                        mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
                    } else {
                        mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
                        c.V0 = 0x3;
                        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                        goto l3;
                    }
                    c.V0 = 0x17;
                    mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                    mem.WriteU16(c.A3 + 30, (ushort)(0));
                    l3:
                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = mem.ReadU8(c.V0 + 128);
                    if(c.V0 == 0) {
                        c.V0 = c.V0 << 3;
                    } else {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 24;
                        c.V0 = c.V0 + 30;
                        mem.WriteU8(c.A3 + 36, (byte)(c.A1));
                        mem.WriteU8(c.A3 + 12, (byte)(c.A1));
                        goto l4;
                    }
                    c.V0 = 0x68;
                    mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                    mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                    c.V0 = 0x6E;
                    l4:
                    mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                    mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                    c.T0 = c.T0 + 4;
                    c.A0 = c.A0 + 1;
                    c.V0 = 0x40;
                    mem.WriteU8(c.A3 + 25, (byte)(c.V0));
                    mem.WriteU8(c.A3 + 13, (byte)(c.V0));
                    c.V0 = 0x49;
                    mem.WriteU8(c.A3 + 49, (byte)(c.V0));
                    mem.WriteU8(c.A3 + 37, (byte)(c.V0));
                    l5:
                    c.V0 = 0x1A;
                    mem.WriteU16(c.A3 + 26, (ushort)(c.V0));
                    c.V0 = 0x1F8;
                    mem.WriteU16(c.A3 + 38, (ushort)(c.V0));
                    c.V0 = 0x8;
                    mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                    c.A3 = mem.ReadU32(c.A3);
                    l6:
                    if(c.A3 == 0) {
                        break;
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                c.V0 = c.T2 & 0xFFFF;
            }
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = 0x40;
            mem.WriteU16(c.S0 + 46, (ushort)(0));
            mem.WriteU16(c.S0 + 132, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        c.V0 = mem.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
        goto l13;
        l7:
        c.V1 = mem.ReadU16(c.S0 + 132);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFF;
        if(c.V0 != 0) {
            goto l9;
        }
        l8:
        c.A0 = c.S0;
        c.RA = 0x801C3378;
        DestroyEntity_no1(c, m);
        goto l13;
        l9:
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.A0 & 1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.T0 = mem.ReadU16(c.At + 7736);
        if(c.V1 == 0) {
            c.V0 = 0x4;
        } else {
            c.V0 = 0x4;
            if(c.V1 != c.V0) {
                if(c.A3 != 0) {
                    c.T1 = 0xFFFF;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU16(c.S0 + 132);
                        c.V0 = (uint)((int)(c.V1) < 0x3C ? 1 : 0);
                        if(c.V0 != 0) {
                            c.V0 = (uint)((int)(c.V1) < 0x38 ? 1 : 0);
                        } else {
                            c.V0 = (uint)((int)(c.V1) < 0x38 ? 1 : 0);
                            c.V0 = mem.ReadU16(c.A3 + 28);
                            c.V1 = mem.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            goto l10;
                        }
                        if(c.V0 != 0) {
                            goto l11;
                        }
                        c.V0 = mem.ReadU16(c.A3 + 28);
                        c.V1 = mem.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                        l10:
                        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        mem.WriteU16(c.A3 + 30, (ushort)(c.V1));
                        l11:
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.A2 = mem.ReadU16(c.S0 + 6);
                        c.V0 = mem.ReadU16(c.A3 + 16);
                        c.A1 = mem.ReadU16(c.A3 + 28);
                        c.A0 = mem.ReadU16(c.A3 + 28);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = mem.ReadU16(c.A3 + 18);
                        c.V1 = mem.ReadU16(c.A3 + 30);
                        mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
                        mem.WriteU16(c.A3 + 32, (ushort)(c.A1));
                        mem.WriteU16(c.A3 + 8, (ushort)(c.A1));
                        mem.WriteU16(c.A3 + 44, (ushort)(c.A0));
                        mem.WriteU16(c.A3 + 20, (ushort)(c.A0));
                        c.A2 = c.A2 + c.V0;
                        c.V0 = mem.ReadU16(c.A3 + 30);
                        c.V1 = c.V1 + c.A2;
                        mem.WriteU16(c.A3 + 46, (ushort)(c.V1));
                        mem.WriteU16(c.A3 + 34, (ushort)(c.V1));
                        c.V0 = c.A2 - c.V0;
                        mem.WriteU16(c.A3 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.A3 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 132);
                        c.V0 = (uint)((int)(c.V0) < 6 ? 1 : 0);
                        if(c.V0 != 0) {
                            c.V0 = 0x13;
                        } else {
                            c.V0 = 0x13;
                            c.V0 = 0x2;
                        }
                        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                        c.A3 = mem.ReadU32(c.A3);
                    } while(c.A3 != 0);
                }
                c.V0 = mem.ReadU16(c.S0 + 136);
                if(c.V0 != 0) {
                    goto l13;
                }
                goto l12;
            }
        }
        if(c.A3 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A3 + 28);
                c.V0 = (uint)((int)(c.V0) < 4 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.A3 + 28);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                }
                c.V0 = mem.ReadU16(c.A3 + 30);
                c.V0 = (uint)((int)(c.V0) < 10 ? 1 : 0);
                if(c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.A3 + 30);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A3 + 30, (ushort)(c.V0));
                }
                c.A1 = mem.ReadU16(c.S0 + 2);
                c.A0 = mem.ReadU16(c.S0 + 6);
                c.V1 = mem.ReadU16(c.A3 + 18);
                c.V0 = mem.ReadU16(c.A3 + 30);
                c.A2 = mem.ReadU16(c.A3 + 30);
                mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 5;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = mem.ReadU16(c.A3 + 16);
                c.V1 = mem.ReadU16(c.A3 + 28);
                mem.WriteU16(c.A3 + 22, (ushort)(c.A0));
                mem.WriteU16(c.A3 + 10, (ushort)(c.A0));
                mem.WriteU16(c.A3 + 46, (ushort)(c.A2));
                mem.WriteU16(c.A3 + 34, (ushort)(c.A2));
                c.A1 = c.A1 + c.V0;
                c.V0 = mem.ReadU16(c.A3 + 28);
                c.V1 = c.A1 + c.V1;
                mem.WriteU16(c.A3 + 20, (ushort)(c.V1));
                c.V0 = c.A1 - c.V0;
                mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
                c.V0 = c.A1 - 3;
                c.A1 = c.A1 + 3;
                mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
                mem.WriteU16(c.A3 + 44, (ushort)(c.A1));
                c.V0 = mem.ReadU16(c.S0 + 132);
                c.V0 = (uint)((int)(c.V0) < 6 ? 1 : 0);
                if(c.V0 != 0) {
                    c.V0 = 0x13;
                } else {
                    c.V0 = 0x13;
                    c.V0 = 0x2;
                }
                mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                c.A3 = mem.ReadU32(c.A3);
            } while(c.A3 != 0);
        }
        l12:
        c.V0 = mem.ReadU32(c.S0 + 4);
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 4, c.V0);
        l13:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801C35FC;
        DestroyEntity_no1(c, m);
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 & 0x3FF;
        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 1980);
        mem.WriteU32(c.S0 + 40, c.V0);
        c.V0 = mem.ReadU16(c.S1);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12430);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 2);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 8);
        mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V0 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 0x7;
        mem.WriteU16(c.S0 + 104, (ushort)(c.V0));
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no1(CpuContext c, IMemory m) {
        
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
            return;
        }

        CreateEntityWhenInVerticalRange_no1_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no1_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)(c.V0) >= 0) {
            c.A2 = c.V1 + 288;
        } else {
            c.A2 = c.V1 + 288;
            c.A0 = 0;
        }
        c.V1 = (uint)(short)(mem.ReadU16(c.A1 + 2));
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
        if(c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A1 + 4);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if(c.V1 == c.V0) {
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                    if(c.V0 == 0) {
                        if(c.V1 != 0) {
                            goto l2;
                        }
                    } else {
                        c.V0 = 0xA000;
                        if(c.V1 != c.V0) {
                            goto l2;
                        }
                        goto l0;
                    }
                    c.V1 = mem.ReadU8(c.A1 + 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 25304;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.A0 + 38);
                    if(c.V0 != 0) {
                        goto l2;
                    }
                    goto l1;
                    l0:
                    c.V0 = mem.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 25304;
                    c.A0 = c.A0 + c.V0;
                    l1:
                    c.RA = 0x801C37AC;
                    CreateEntityFromLayout_no1(c, m);
                }
            }
        }
        l2:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_no1(CpuContext c, IMemory m) {
        
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
            return;
        }

        CreateEntityWhenInHorizontalRange_no1_Impl(c, m);
    }

}
