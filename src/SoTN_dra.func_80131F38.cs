using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;
public static partial class SoTN_dra {
    /// <summary>
    /// Here "base" means the constant 2148794368 that addresses are built from, and results return
    /// in V0. Returns 0 when the byte at base-26608 is zero. Otherwise it returns that byte with
    /// bit 9 set (5 gives 517), so a nonzero byte always yields 513..767.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80131F38(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V0=2148794368u;
        c.V0=a.ReadU8(c.V0-26608u);
        if (c.V0 != 0u) {
            c.V0=2148794368u;
            c.V0=a.ReadU8(c.V0-26608u);
            c.V0 = c.V0 | 512u;
        } else {
            c.V0=0u;
        }
    }

    /// <summary>
    /// Returns 1 when either the word at base-18916 or the halfword at base-28644 is nonzero, else
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80131F68(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V0=2148794368u;
        c.V0=a.ReadU32(c.V0-18916u);
        if (c.V0 != 0u) {
            c.V0=1u;
        } else {
            c.V0=1u;
            c.V0=2148794368u;
            c.V0=(uint)(short)a.ReadU16(c.V0-28644u);
            // The halfword is sign-extended but compared unsigned, so a negative value such as -1
            // (0xFFFFFFFF) also gives 1.
            c.V0 = (0u<c.V0)?1u:0u;
        }
    }

    /// <summary>
    /// SoundInit stores 120 here and passes it to SetCdVolume as a table index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetCdVolume(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V0=2148794368u;
        c.V0=(uint)(short)a.ReadU16(c.V0-18840u);
    }

    /// <summary>
    /// Only the low 16 bits of A0 are used, as a signed depth sent to both left and right.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetReverbDepth(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        a.WriteU32(c.SP+16u, c.RA);
        // Sign-extends, so 0x0001000A becomes 10 and 0xFFFF becomes -1.
        c.A0=c.A0<<16;
        c.A0=(uint)((int)c.A0>>16);
        c.A1=c.A0;
        c.RA=2148736956u;
        SoTN_main.SsUtSetReverbDepth(c, m);
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

    /// <summary>
    /// Consumes the status byte at base-18816 left by DoCdCommand. Status 0 clears the word at
    /// base-28804, status 1 or 2 adds one to it, and 3 or higher leaves it unchanged. The byte is
    /// cleared afterwards in every case, so each result is counted once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80131FCC(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V0=2148794368u;
        c.V0=a.ReadU8(c.V0-18816u);
        if ((int)c.V0 == 0) {
            c.At=2148794368u;
            a.WriteU32(c.At-28804u, 0u);
        } else if ((int)c.V0 >= 0) {
            c.V0 = ((int)c.V0<3)?1u:0u;
            if (c.V0 != 0u) {
                c.V0=2148794368u;
                c.V0=a.ReadU32(c.V0-28804u);
                c.V0=c.V0+1u;
                c.At=2148794368u;
                a.WriteU32(c.At-28804u, c.V0);
            }
        } else {
            c.V0 = ((int)c.V0<3)?1u:0u;
        }
        c.At=2148794368u;
        a.WriteU8(c.At-18816u, (byte)(0u));
    }

    /// <summary>
    /// Sends CD command A0 (low byte only) with parameter pointer A1 and result pointer A2. It
    /// returns 0 and sets status byte 0 when CdControl accepts the command. It returns 1 and sets
    /// status 1 when the drive is not ready or CdControl returns 0. It returns 2 and sets status 2
    /// when CdControl(1, 0, 0) is issued instead of the command.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DoCdCommand(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        // S0 to S3 carry the arguments and the result buffer across the CdSync and CdControl
        // calls. They are restored from the same slots before returning.
        c.SP=c.SP-40u;
        a.WriteU32(c.SP+24u, c.S2);
        c.S2=c.A1;
        a.WriteU32(c.SP+28u, c.S3);
        c.S3=c.A2;
        a.WriteU32(c.SP+20u, c.S1);
        c.S1=c.A0;
        c.A0=1u;
        a.WriteU32(c.SP+16u, c.S0);
        c.S0=2148794368u;
        c.S0=c.S0-28884u;
        a.WriteU32(c.SP+32u, c.RA);
        c.A1=c.S0;
        c.RA=2148737120u;
        // CdSync(1, base-28884) returns the current sync status. It is kept at base-26896, and the
        // command is sent only when it equals 2.
        SoTN_main.CdSync(c, m);
        c.A0=c.V0;
        c.V1=c.S1&255u;
        c.V0=16u;
        c.At=2148794368u;
        a.WriteU32(c.At-26896u, c.A0);
        bool reset = false;
        bool control = false;
        // Command 16 skips the result-byte check and depends on the sync status alone.
        if (c.V1 != c.V0) {
            c.V0=2u;
            // Bit 4 or bit 2 in the first byte of the CdSync result buffer leads to CdControl(1,
            // 0, 0) whatever the sync status.
            c.A1=a.ReadU8(c.S0);
            c.V0=c.A1&16u;
            bool busy = c.V0 != 0u;
            if (!busy) {
                c.V0=c.A1&4u;
                busy = c.V0 != 0u;
            }
            if (busy) {
                c.A0=1u;
                reset = true;
            } else {
                c.V0=2u;
                if (c.A0 != c.V0) {
                    c.V0=1u;
                } else {
                    c.V0=1u;
                    c.A0=c.S1&255u;
                    control = true;
                }
            }
        } else {
            c.V0=2u;
            if (c.A0 == c.V0) {
                c.A0=c.S1&255u;
                control = true;
            } else {
                c.A0=c.S1&255u;
                c.A0=1u;
                reset = true;
            }
        }

        // The CdControl return value is discarded here; the result is 2 either way.
        if (reset) {
            c.A1=0u;
            c.A2=0u;
            c.RA=2148737212u;
            SoTN_main.CdControl(c, m);
            c.V0=2u;
            c.At=2148794368u;
            a.WriteU8(c.At-18816u, (byte)(c.V0));
            c.V0=2u;
        } else {
            bool done = false;
            if (control) {
                c.A1=c.S2;
                c.A2=c.S3;
                c.RA=2148737260u;
                SoTN_main.CdControl(c, m);
                // A CdControl return of 0 is handled like a not-ready status, giving result and
                // status byte 1.
                if (c.V0 == 0u) {
                    c.V0=0u;
                    c.V0=1u;
                } else {
                    c.V0=0u;
                    c.At=2148794368u;
                    a.WriteU8(c.At-18816u, (byte)(0u));
                    done = true;
                }
            }
            if (!done) {
                c.At=2148794368u;
                a.WriteU8(c.At-18816u, (byte)(c.V0));
                c.V0=1u;
            }
        }

        c.RA=a.ReadU32(c.SP+32u);
        c.S3=a.ReadU32(c.SP+28u);
        c.S2=a.ReadU32(c.SP+24u);
        c.S1=a.ReadU32(c.SP+20u);
        c.S0=a.ReadU32(c.SP+16u);
        c.SP=c.SP+40u;
    }

    /// <summary>
    /// Stores 127 in the halfwords at base-20852 and base-18792 and in both SsSetMVol channels.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetMaxVolume(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        c.V0=127u;
        c.A0=127u;
        a.WriteU32(c.SP+16u, c.RA);
        c.At=2148794368u;
        a.WriteU16(c.At-20852u, (ushort)(c.V0));
        c.At=2148794368u;
        a.WriteU16(c.At-18792u, (ushort)(c.V0));
        c.A1=127u;
        c.RA=2148737372u;
        SoTN_main.SsSetMVol(c, m);
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

    /// <summary>
    /// Zeroes four entries in each of eight parallel arrays. These are halfwords at base-18912,
    /// -20860, -18836, -18872 and -20832, bytes at base-18924 and -18964, and words at base-18904,
    /// each pointer stepping by its element size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitSoundVars3(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V1=0u;
        c.T1=2148794368u;
        c.T1=c.T1-20832u;
        c.T0=2148794368u;
        c.T0=c.T0-18872u;
        c.A3=2148794368u;
        c.A3=c.A3-18904u;
        c.A2=2148794368u;
        c.A2=c.A2-18836u;
        c.A1=2148794368u;
        c.A1=c.A1-20860u;
        c.A0=2148794368u;
        c.A0=c.A0-18912u;
        
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.A0, (ushort)(0u));
            c.At=2148794368u;
            c.At=c.At+c.V1;
            a.WriteU8(c.At-18924u, (byte)(0u));
            a.WriteU16(c.A1, (ushort)(0u));
            a.WriteU16(c.A2, (ushort)(0u));
            c.At=2148794368u;
            c.At=c.At+c.V1;
            a.WriteU8(c.At-18964u, (byte)(0u));
            a.WriteU32(c.A3, 0u);
            a.WriteU16(c.T0, (ushort)(0u));
            a.WriteU16(c.T1, (ushort)(0u));
            c.T1=c.T1+2u;
            c.T0=c.T0+2u;
            c.A3=c.A3+4u;
            c.A2=c.A2+2u;
            c.A1=c.A1+2u;
            c.V1=c.V1+1u;
            c.V0 = ((int)c.V1<4)?1u:0u;
            if (c.V0 == 0u) break;
            c.A0=c.A0+2u;
        }
        c.A0=c.A0+2u;
    }

    /// <summary>
    /// Runs InitSoundVars3 first. It then clears the byte at base-18800, four halfwords each at
    /// base-18864 and base-20780, and the halfwords at base-26620 and base-18844.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitSoundVars2(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        a.WriteU32(c.SP+16u, c.RA);
        c.RA=2148737548u;
        InitSoundVars3(c, m);
        c.A1=0u;
        c.A0=2148794368u;
        c.A0=c.A0-20780u;
        c.V1=2148794368u;
        c.V1=c.V1-18864u;
        c.At=2148794368u;
        a.WriteU8(c.At-18800u, (byte)(0u));
        
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.V1, (ushort)(0u));
            a.WriteU16(c.A0, (ushort)(0u));
            c.A0=c.A0+2u;
            c.A1=c.A1+1u;
            c.V0 = ((int)c.A1<4)?1u:0u;
            if (c.V0 == 0u) break;
            c.V1=c.V1+2u;
        }
        c.V1=c.V1+2u;
        c.At=2148794368u;
        a.WriteU16(c.At-26620u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-18844u, (ushort)(0u));
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

    /// <summary>
    /// Runs InitSoundVars2, then clears the remaining sound state and sets some defaults. The word
    /// at base-31660 is the index for every loop here, kept in memory, and ends at 256.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitSoundVars1(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        a.WriteU32(c.SP+16u, c.RA);
        c.RA=2148737652u;
        InitSoundVars2(c, m);
        c.A0=2148794368u;
        c.A0=c.A0-28796u;
        c.At=2148794368u;
        a.WriteU8(c.At-18812u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-31660u, 0u);
        
        // The store sits after the exit test, so the line after the loop writes the last element
        // (index 9). All ten words at base-28796 end up cleared.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1=2148794368u;
            c.V1=a.ReadU32(c.V1-31660u);
            c.V0=c.V1<<2;
            c.V0=c.V0+c.A0;
            c.V1=c.V1+1u;
            c.At=2148794368u;
            a.WriteU32(c.At-31660u, c.V1);
            c.V1 = ((int)c.V1<10)?1u:0u;
            if (c.V1 == 0u) break;
            a.WriteU32(c.V0, 0u);
        }
        a.WriteU32(c.V0, 0u);
        c.At=2148794368u;
        a.WriteU32(c.At-31660u, 0u);
        c.A0=2148794368u;
        c.A0=c.A0-26520u;
        
        // Same pattern over 256 halfwords at base-26520: the line after the loop writes the final
        // element.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1=2148794368u;
            c.V1=a.ReadU32(c.V1-31660u);
            c.V0=c.V1<<1;
            c.V0=c.V0+c.A0;
            c.V1=c.V1+1u;
            c.At=2148794368u;
            a.WriteU32(c.At-31660u, c.V1);
            c.V1 = ((int)c.V1<256)?1u:0u;
            if (c.V1 == 0u) break;
            a.WriteU16(c.V0, (ushort)(0u));
        }
        a.WriteU16(c.V0, (ushort)(0u));
        c.A0=2148794368u;
        c.A0=c.A0-19480u;
        c.At=2148794368u;
        a.WriteU16(c.At-26892u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU8(c.At-20760u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-31660u, 0u);
        
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1=2148794368u;
            c.V1=a.ReadU32(c.V1-31660u);
            c.V0=c.V1<<1;
            c.V0=c.V0+c.A0;
            c.V1=c.V1+1u;
            c.At=2148794368u;
            a.WriteU32(c.At-31660u, c.V1);
            c.V1 = ((int)c.V1<256)?1u:0u;
            if (c.V1 == 0u) break;
            a.WriteU16(c.V0, (ushort)(0u));
        }
        a.WriteU16(c.V0, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-26008u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-26000u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-31660u, 0u);
        
        // Entries are 6 bytes wide, since (i*2+i)*2 gives i=2 an offset of 12. All three halfwords
        // are cleared before the exit test, so all 256 entries are covered.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1=2148794368u;
            c.V1=a.ReadU32(c.V1-31660u);
            c.V0=c.V1<<1;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<1;
            c.V1=c.V1+1u;
            c.At=2148794368u;
            a.WriteU32(c.At-31660u, c.V1);
            c.V1 = ((int)c.V1<256)?1u:0u;
            c.At=2148794368u;
            c.At=c.At+c.V0;
            a.WriteU16(c.At-28452u, (ushort)(0u));
            c.At=2148794368u;
            c.At=c.At+c.V0;
            a.WriteU16(c.At-28450u, (ushort)(0u));
            c.At=2148794368u;
            c.At=c.At+c.V0;
            a.WriteU16(c.At-28448u, (ushort)(0u));
            if (c.V1 == 0u) break;
            c.V0=32u;
        }
        // Defaults: 32 at base-26004, 127 at base-20868, and 112 at base-28516 and base-20752.
        // Everything else below is zeroed.
        c.V0=32u;
        c.At=2148794368u;
        a.WriteU16(c.At-26004u, (ushort)(c.V0));
        c.V0=127u;
        c.At=2148794368u;
        a.WriteU16(c.At-20868u, (ushort)(c.V0));
        c.V0=112u;
        c.At=2148794368u;
        a.WriteU16(c.At-28756u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28672u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU8(c.At-28476u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-20768u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-20844u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28508u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28656u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-25996u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-18788u, 0u);
        c.At=2148794368u;
        a.WriteU16(c.At-18856u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28740u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28644u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-26624u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28800u, (ushort)(0u));
        c.At=2148794368u;
        a.WriteU8(c.At-28652u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU8(c.At-18920u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-26612u, 0u);
        c.At=2148794368u;
        a.WriteU8(c.At-20864u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU8(c.At-28512u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU16(c.At-28516u, (ushort)(c.V0));
        c.At=2148794368u;
        a.WriteU16(c.At-20752u, (ushort)(c.V0));
        c.At=2148794368u;
        a.WriteU8(c.At-18816u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-28804u, 0u);
        c.At=2148794368u;
        a.WriteU8(c.At-28456u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-28888u, 0u);
        c.At=2148794368u;
        a.WriteU8(c.At-28640u, (byte)(0u));
        c.At=2148794368u;
        a.WriteU32(c.At-18796u, 0u);
        c.At=2148794368u;
        // With base-28644 and base-18916 cleared, func_80131F68 returns 0. The byte at base-26608
        // is not cleared here, so func_801326D8 can still return 3.
        a.WriteU32(c.At-18916u, 0u);
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

    /// <summary>
    /// A0's low byte is passed on as a signed value. A1 and A2 are signed 16-bit indices into a
    /// table of signed halfwords at 2148270080-12164, and the entries found there go to
    /// SsSetSerialVol.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCdVolume(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-32u;
        // Shifting left 16 and then arithmetic right 15 sign-extends and doubles in one step. This
        // turns an index into a byte offset, so 120 becomes 240.
        c.A1=c.A1<<16;
        c.A1=(uint)((int)c.A1>>15);
        c.A2=c.A2<<16;
        c.A2=(uint)((int)c.A2>>15);
        c.A0=c.A0<<24;
        a.WriteU32(c.SP+24u, c.RA);
        c.At=2148270080u;
        c.At=c.At+c.A1;
        c.A1=(uint)(short)a.ReadU16(c.At-12164u);
        c.At=2148270080u;
        c.At=c.At+c.A2;
        c.A2=(uint)(short)a.ReadU16(c.At-12164u);
        c.A0=(uint)((int)c.A0>>24);
        c.RA=2148738288u;
        SoTN_main.SsSetSerialVol(c, m);
        c.RA=a.ReadU32(c.SP+24u);
        c.SP=c.SP+32u;
    }

    /// <summary>
    /// A0's low byte selects mono (0) or stereo (1); any other value does nothing. The byte at
    /// base-28504 holds the current mode, and a switch happens only when it differs, so repeated
    /// calls skip the library calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetMonoStereo(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-32u;
        c.A0=c.A0&255u;
        if (c.A0 == 0u) {
            a.WriteU32(c.SP+24u, c.RA);
            c.V0=2148794368u;
            c.V0=a.ReadU8(c.V0-28504u);
            if (c.V0 != 0u) {
                c.RA=2148738368u;
                SoTN_main.SsSetMono(c, m);
                // The four bytes at SP+16..19 are the CdMix block; mono sets all four to 128.
                c.A0=c.SP+16u;
                c.V0=128u;
                a.WriteU8(c.SP+18u, (byte)(c.V0));
                a.WriteU8(c.SP+16u, (byte)(c.V0));
                a.WriteU8(c.SP+19u, (byte)(c.V0));
                a.WriteU8(c.SP+17u, (byte)(c.V0));
                c.RA=2148738396u;
                SoTN_main.CdMix(c, m);
                // base-20868 gets 108 in mono and 127 in stereo.
                c.V0=108u;
                c.At=2148794368u;
                a.WriteU16(c.At-20868u, (ushort)(c.V0));
                c.At=2148794368u;
                a.WriteU8(c.At-28504u, (byte)(0u));
            }
        } else {
            a.WriteU32(c.SP+24u, c.RA);
            c.V0=1u;
            if (c.A0 == c.V0) {
                c.V0=2148794368u;
                c.V0=a.ReadU8(c.V0-28504u);
                if (c.V0 != c.A0) {
                    c.RA=2148738452u;
                    SoTN_main.SsSetStereo(c, m);
                    // Stereo sets the bytes at SP+16 and SP+18 to 224 and those at SP+17 and SP+19
                    // to 0.
                    c.A0=c.SP+16u;
                    c.V0=224u;
                    a.WriteU8(c.SP+18u, (byte)(c.V0));
                    a.WriteU8(c.SP+16u, (byte)(c.V0));
                    a.WriteU8(c.SP+19u, (byte)(0u));
                    a.WriteU8(c.SP+17u, (byte)(0u));
                    c.RA=2148738480u;
                    SoTN_main.CdMix(c, m);
                    c.V0=127u;
                    c.At=2148794368u;
                    a.WriteU16(c.At-20868u, (ushort)(c.V0));
                    c.V0=1u;
                    c.At=2148794368u;
                    a.WriteU8(c.At-28504u, (byte)(c.V0));
                }
            }
        }
        
        c.RA=a.ReadU32(c.SP+24u);
        c.SP=c.SP+32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SoundInit(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        c.V0=1u;
        a.WriteU32(c.SP+16u, c.RA);
        c.At=2148794368u;
        a.WriteU8(c.At-20756u, (byte)(c.V0));
        c.RA=2148738548u;
        SoTN_main.SsInitHot(c, m);
        c.A0=1u;
        c.RA=2148738556u;
        SoTN_main.SsSetTickMode(c, m);
        c.A0=1u;
        c.RA=2148738564u;
        SetMonoStereo(c, m);
        c.A0=16u;
        c.RA=2148738572u;
        SoTN_main.SsSetReservedVoice(c, m);
        c.RA=2148738580u;
        SoTN_main.SsStart(c, m);
        c.A0=2148794368u;
        c.A0=c.A0-31648u;
        c.A1=16u;
        c.A2=1u;
        c.RA=2148738600u;
        SoTN_main.SsSetTableSize(c, m);
        c.A0=3u;
        c.RA=2148738608u;
        // The work area is cleared for the same type 3 set here, and reverb is switched on only
        // afterwards.
        SoTN_main.SsUtSetReverbType(c, m);
        c.A0=3u;
        c.RA=2148738616u;
        SoTN_main.SpuClearReverbWorkArea(c, m);
        c.RA=2148738624u;
        SoTN_main.SsUtReverbOn(c, m);
        c.RA=2148738632u;
        SetMaxVolume(c, m);
        c.A0=0u;
        c.A1=0u;
        // 120 must be stored at base-18840 before it is read back as both SetCdVolume indices.
        c.V0=120u;
        c.At=2148794368u;
        a.WriteU16(c.At-18840u, (ushort)(c.V0));
        c.A2=1u;
        c.RA=2148738660u;
        SoTN_main.SsSetSerialAttr(c, m);
        c.A1=2148794368u;
        c.A1=(uint)(short)a.ReadU16(c.A1-18840u);
        c.A0=0u;
        c.A2=c.A1;
        c.RA=2148738680u;
        SetCdVolume(c, m);
        c.A0=14u;
        c.A1=2148794368u;
        c.A1=c.A1-28892u;
        c.A2=0u;
        // The parameter byte 200 is placed in the buffer at base-28892 before it is passed as A1
        // with command 14.
        c.V0=200u;
        a.WriteU8(c.A1, (byte)(c.V0));
        c.RA=2148738708u;
        DoCdCommand(c, m);
        // InitSoundVars1 runs after DoCdCommand, so it clears the status byte and counter that
        // command just set. It also writes 127 to base-20868, which matches the stereo mode chosen
        // above.
        c.RA=2148738716u;
        InitSoundVars1(c, m);
        // Depth 10 goes to both channels, and it is set after InitSoundVars1.
        c.A0=10u;
        c.RA=2148738724u;
        SetReverbDepth(c, m);
        c.A0=0u;
        c.RA=2148738732u;
        SoTN_main.SpuSetTransferMode(c, m);
        c.A0=0u;
        c.RA=2148738740u;
        SoTN_main.SpuSetIRQCallback(c, m);
        c.A0=0u;
        c.RA=2148738748u;
        SoTN_main.CdReadyCallback(c, m);
        c.A0=4112u;
        c.A1=65536u;
        c.RA=2148738760u;
        SoTN_main.SpuMallocWithStartAddr(c, m);
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

    /// <summary>
    /// Returns the first pending condition in this order: 1 if the signed halfword at base-28644 is
    /// nonzero, 3 if the byte at base-26608 is nonzero, 2 if the byte at base-28456 is nonzero,
    /// else 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801326D8(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.V0=2148794368u;
        c.V0=(uint)(short)a.ReadU16(c.V0-28644u);
        if (c.V0 != 0u) {
            c.V0=1u;
        } else {
            c.V0=1u;
            c.V0=2148794368u;
            c.V0=a.ReadU8(c.V0-26608u);
            if (c.V0 != 0u) {
                c.V0=3u;
            } else {
                c.V0=3u;
                c.V0=2148794368u;
                c.V0=a.ReadU8(c.V0-28456u);
                // Any nonzero byte becomes 1 here, and the shift makes it 2.
                c.V0 = (0u<c.V0)?1u:0u;
                c.V0=c.V0<<1;
            }
        }
    }

#if false // Left out of the build (see README): needs func_801361F8, itself left out
    /// <summary>
    /// Blocks until func_801326D8 returns 0, calling VSync(0) and func_801361F8 once per pass. It
    /// returns only after all three flags read zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SoundWait(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        a.WriteU32(c.SP+16u, c.RA);
        
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA=2148738860u;
            func_801326D8(c, m);
            // Only the low byte is tested, so 1, 2 and 3 all keep waiting.
            c.V0=c.V0&255u;
            if (c.V0 == 0u) break;
            c.A0=0u;
            c.RA=2148738880u;
            SoTN_main.VSync(c, m);
            c.RA=2148738888u;
            func_801361F8(c, m);
        }
        
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }
#endif

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MuteSound(CpuContext c, IMemory m) {
        PSMemory a = ((PSMemory)m);
        c.SP=c.SP-24u;
        a.WriteU32(c.SP+16u, c.RA);
        c.A0=0u;
        c.A1=0u;
        c.RA=2148738932u;
        SoTN_main.SsSetMVol(c, m);
        c.A0=0u;
        c.A1=0u;
        c.A2=0u;
        c.RA=2148738948u;
        SoTN_main.SsSetSerialAttr(c, m);
        // SetCdVolume takes table indices, so 0, 0, 0 sends table entry 0 to both sides rather
        // than a literal zero.
        c.A0=0u;
        c.A1=0u;
        c.A2=0u;
        c.RA=2148738964u;
        SetCdVolume(c, m);
        c.RA=2148738972u;
        SetMaxVolume(c, m);
        c.RA=2148738980u;
        InitSoundVars1(c, m);
        c.RA=a.ReadU32(c.SP+16u);
        c.SP=c.SP+24u;
    }

}
