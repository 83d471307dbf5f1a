using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_sel {
        /// <summary>
        /// Writes the low 16 bits of A1 to the halfword at +50 of every record in entry A0's chain.
        /// Table entries at -20712 are 8 bytes apart, and the first word of each holds a record
        /// index. Records are 52 bytes and are linked through their first word. A zero link ends
        /// the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACBE4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = c.A0 << 3;
            c.At = 2149318656u;
            c.At = c.At + c.A0;
            c.V1 = a.ReadU32(c.At - 20712);
            // V0 = index*52: 3*i, then <<2 = 12*i, +i = 13*i, then <<2 = 52*i. For example, index
            // 5 addresses base + 260.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            // The first record is written unless its computed address is zero.
            if (c.V0 != 0) {
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.V0 + 50, (ushort)c.A1);
                    c.V0 = a.ReadU32(c.V0);
                    if (c.V0 == 0) {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Calls func_801ACBE4 with 8 for entries 0 to 20, 21 chains in all. DrawNavigationTips
        /// writes 0 back to the records it shows. Returns with A0 = 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuHideAllGfx(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0;
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = c.S0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 8;
                c.RA = 2149239896u;
                func_801ACBE4(c, m);
                c.S0 = c.S0 + 1;
                c.V0 = (int)c.S0 < 21 ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Makes two calls through the pointer stored at -14408, and each returns a record index.
        /// The background call uses A0=4, A1=3 and its index is kept at -20544. The fade mask call
        /// uses A0=1, A1=2 and its index is kept at -20540, which the fade steps read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitMainMenuBackgroundAndFadeMask(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 56;
            c.A0 = 4;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            a.WriteU32(c.SP + 36, c.S1);
            c.S1 = 0;
            a.WriteU32(c.SP + 44, c.S3);
            c.S3 = 240;
            a.WriteU32(c.SP + 40, c.S2);
            c.S2 = 528;
            a.WriteU32(c.SP + 52, c.RA);
            a.WriteU32(c.SP + 48, c.S4);
            a.WriteU32(c.SP + 32, c.S0);
            c.RA = 2149239992u;
            Dispatcher.Call(c, m, c.V0);
            // The result is taken as a signed 16-bit index, so 0xFFFF becomes -1 and addresses
            // base - 52.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652;
            c.S0 = c.V1 + c.A0;
            c.At = 2149318656u;
            a.WriteU32(c.At - 20544, c.V0);
            c.A0 = c.S0;
            // This loop runs exactly three times and never checks for a zero link, so the
            // background chain must hold at least three records. Strip i is set up with A1 = i*128
            // (0, 128, 256), A3 = 128 and 240 on the stack.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S1 << 7;
                c.A2 = 0;
                c.A3 = 128;
                a.WriteU32(c.SP + 16, c.S3);
                a.WriteU32(c.SP + 20, 0);
                a.WriteU32(c.SP + 24, 0);
                c.RA = 2149240072u;
                SetTexturedPrimRect_sel(c, m);
                c.A0 = c.S0;
                c.RA = 2149240080u;
                func_801B1D88(c, m);
                // +26 gets 137, 138 and 139 for the three records. Each record also gets 4 at +50
                // and 528 at +14.
                c.V0 = c.S1 + 137;
                c.S1 = c.S1 + 1;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 4;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 3 ? 1u : 0;
                a.WriteU16(c.S0 + 14, (ushort)c.S2);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            c.A0 = 1;
            c.A1 = 2;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.S1 = 0;
            c.RA = 2149240148u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652;
            c.S0 = c.V1 + c.A0;
            c.At = 2149318656u;
            a.WriteU32(c.At - 20540, c.V0);
            if (c.S0 == 0) {
                c.S4 = 192;
            } else {
                c.S4 = 192;
                c.S3 = 240;
                c.S2 = 509;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.A1 = 255;
                    // +8 gets 0 on even records and 192 on odd ones, since (i&1)*3 << 6 = 192.
                    // Bytes +12 and +13 get 192 and 240 on every record.
                    c.V0 = c.S1 & 1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 6;
                    a.WriteU16(c.S0 + 8, (ushort)c.V1);
                    a.WriteU8(c.S0 + 12, (byte)c.S4);
                    a.WriteU8(c.S0 + 13, (byte)c.S3);
                    c.RA = 2149240252u;
                    // Every mask record starts at grey 255, with 509 at +38 and 81 at +50.
                    SetPrimGrey(c, m);
                    c.V0 = 81;
                    a.WriteU16(c.S0 + 38, (ushort)c.S2);
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                }
                c.S1 = c.S1 + 1;
            }
            c.RA = a.ReadU32(c.SP + 52);
            c.S4 = a.ReadU32(c.SP + 48);
            c.S3 = a.ReadU32(c.SP + 44);
            c.S2 = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 56;
        }
        /// <summary>
        /// Runs one fade-in step, then RandoPatch.DetectPreset, on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MainMenuFadeIn(CpuContext c, IMemory m) {
            MainMenuFadeIn_Impl(c, m);
            RandoPatch.DetectPreset(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MainMenuFadeIn_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2149318656u;
            c.V1 = a.ReadU32(c.V1 - 20540);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = 2148007936u;
            c.S2 = c.S2 + 28652;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.S2;
            c.S1 = a.ReadU8(c.S0 + 4);
            c.S1 = c.S1 - 16;
            // The compare is signed, so a byte below 16 goes negative and is clamped to 0.
            if ((int)c.S1 >= 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.S1 = 0;
            }
            c.A1 = c.S1;
            c.RA = 2149240408u;
            SetPrimGrey(c, m);
            // The second record's link is used without a zero check, so the mask chain needs at
            // least two records.
            c.A0 = a.ReadU32(c.S0);
            c.A1 = c.S1;
            c.RA = 2149240420u;
            SetPrimGrey(c, m);
            if (c.S1 != 0) {
                c.V0 = 0;
            } else {
                // At grey 0 both records get 8 at +50, the same value MenuHideAllGfx writes.
                c.V0 = 0;
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20540);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.S0 = c.V1 + c.S2;
                c.V0 = 8;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0);
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Runs one fade-out step, then RandoPatch.SkipPrologue, which sees the V0 the step leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACEC0(CpuContext c, IMemory m) {
            func_801ACEC0_Impl(c, m);
            RandoPatch.SkipPrologue(c, m);
        }
        /// <summary>
        /// One fade-out step, the reverse of MainMenuFadeIn_Impl. Byte +4 rises by 16, clamped at
        /// 255, and both of the first two mask records get that grey and 81 at +50. From 0 the
        /// levels go 16, 32, ... 240, then 256 clamps to 255, so it takes 16 calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACEC0_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2149318656u;
            c.V1 = a.ReadU32(c.V1 - 20540);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.S0 = a.ReadU8(c.S1 + 4);
            c.S2 = 81;
            c.S0 = c.S0 + 16;
            c.V0 = (int)c.S0 < 256 ? 1u : 0;
            if (c.V0 != 0) {
                a.WriteU16(c.S1 + 50, (ushort)c.S2);
            } else {
                a.WriteU16(c.S1 + 50, (ushort)c.S2);
                c.S0 = 255;
            }
            c.A0 = c.S1;
            c.A1 = c.S0;
            c.RA = 2149240612u;
            SetPrimGrey(c, m);
            c.S1 = a.ReadU32(c.S1);
            c.A1 = c.S0;
            c.A0 = c.S1;
            a.WriteU16(c.A0 + 50, (ushort)c.S2);
            c.RA = 2149240632u;
            SetPrimGrey(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14344);
            c.RA = 2149240652u;
            Dispatcher.Call(c, m, c.V0);
            // V0 ends as 1 only when the grey is 255 and the call through the pointer at -14344
            // returned 0. Otherwise V0 is 0.
            if (c.V0 != 0) {
                c.V0 = c.S0 ^ 255;
                c.V0 = 0;
            } else {
                c.V0 = c.S0 ^ 255;
                c.V0 = c.V0 < 1 ? 1u : 0;
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACF7C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.RA);
            c.RA = 2149240716u;
            func_801B1ED0(c, m);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 30112;
            c.A1 = 0;
            c.RA = 2149240732u;
            func_801B25D4(c, m);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 30144;
            c.A1 = 1;
            c.RA = 2149240748u;
            func_801B25D4(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Builds a string from the eight bytes of entry A1 in block A0 and passes it to
        /// func_801B263C with A2. The address 30240 then goes out with A2 + 1 and a status string
        /// with A2 + 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ACFBC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 80;
            a.WriteU32(c.SP + 52, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP + 64, c.S4);
            c.S4 = c.A2;
            a.WriteU32(c.SP + 48, c.S0);
            c.S0 = 0;
            // The block offset is A0*936: ((8a - a)*4 + a)*4 + a = 117a, then <<3 = 936a. Entries
            // are 10 bytes apart (A1*5, doubled), so entry 3 starts 30 bytes in.
            c.V0 = c.S1 << 3;
            c.V0 = c.V0 - c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 3;
            c.V1 = 2149318656u;
            c.V1 = c.V1 - 13332;
            a.WriteU32(c.SP + 68, c.S5);
            c.S5 = c.V0 + c.V1;
            a.WriteU32(c.SP + 72, c.RA);
            a.WriteU32(c.SP + 60, c.S3);
            // The buffer at SP+16 starts empty. The eight appended strings, plus the terminator,
            // must fit in the 32 bytes below the S0 saved at SP+48.
            a.WriteU8(c.SP + 16, 0);
            do {
                Interrupts.Poll(c, m);
                c.S3 = c.S2 << 2;
                c.V0 = c.S3 + c.S2;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S5;
                c.V0 = c.V0 + c.S0;
                // Each byte is mapped by func_801B2984 to an index into the pointer table at +976,
                // and the string it points to is appended.
                c.A0 = a.ReadU8(c.V0);
                c.S0 = c.S0 + 1;
                c.RA = 2149240888u;
                func_801B2984(c, m);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 976);
                c.A0 = c.SP + 16;
                c.RA = 2149240912u;
                SoTN_main.strcat(c, m);
                c.V0 = (int)c.S0 < 8 ? 1u : 0;
            } while (c.V0 != 0);
            c.A0 = c.SP + 16;
            c.A1 = c.S4;
            c.RA = 2149240936u;
            func_801B263C(c, m);
            c.S0 = 2149187584u;
            c.S0 = c.S0 + 30240;
            c.A0 = c.S0;
            c.A1 = c.S4 + 1;
            c.RA = 2149240956u;
            func_801B25D4(c, m);
            c.V0 = c.S1 << 3;
            c.V0 = c.V0 - c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V1 = c.V0 << 3;
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 13392;
            c.V0 = c.V1 + c.A0;
            // Status words are 4 bytes per entry (S3 = A1*4), in two tables 60 bytes apart inside
            // the same block. A nonzero word at -13392 takes precedence; after that, bit 0 of the
            // word at -13452 is checked before bit 1.
            c.V0 = c.S3 + c.V0;
            c.V0 = a.ReadU32(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.A0 - 60;
                c.V0 = c.V1 + c.V0;
                c.V0 = c.S3 + c.V0;
                c.V1 = a.ReadU32(c.V0);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.V1 & 2;
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.A0 = 2149187584u;
                        c.A0 = c.A0 + 30388;
                    }
                } else {
                    c.V0 = c.V1 & 2;
                    c.A0 = 2149187584u;
                    c.A0 = c.A0 + 30380;
                }
            } else {
                c.V0 = c.A0 - 60;
                c.A0 = 2149187584u;
                c.A0 = c.A0 + 30372;
            }
            c.A1 = c.S4 + 2;
            c.RA = 2149241100u;
            func_801B2608(c, m);
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Reads entry A1's word in block A0 (936-byte blocks, 4-byte entries from -13992) and uses
        /// it to pick an 8-byte pair of image pointers from +296. The two images are drawn at x
        /// 160, at y A2 and A2 + 8. For example, a word of 3 reads the pointers at +320 and +324.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintFileSelectPlaceName(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40;
            c.A3 = c.A1 << 2;
            c.A1 = 160;
            a.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A2;
            c.V0 = c.A0 << 3;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 3;
            c.V1 = 2149318656u;
            c.V1 = c.V1 - 13992;
            c.V0 = c.V0 + c.V1;
            c.A3 = c.A3 + c.V0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = a.ReadU32(c.A3);
            c.S0 = c.S0 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.A0 = a.ReadU32(c.At + 296);
            c.A3 = 1;
            c.RA = 2149241244u;
            DrawImages8x8(c, m);
            c.A1 = 160;
            c.A2 = c.S1 + 8;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.A0 = a.ReadU32(c.At + 300);
            c.A3 = 1;
            c.RA = 2149241272u;
            DrawImages8x8(c, m);
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Draws the images at +956 and +960 at x 52, y 196 and 212 respectively.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AD1D0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = 52;
            c.A2 = 196;
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 + 956);
            a.WriteU32(c.SP + 16, c.RA);
            c.A3 = 1;
            c.RA = 2149241328u;
            DrawImages8x8(c, m);
            c.A1 = 52;
            c.A2 = 212;
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 + 960);
            c.A3 = 1;
            c.RA = 2149241352u;
            DrawImages8x8(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Same as func_801AD1D0, but the two images trade rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AD218(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = 52;
            c.A2 = 196;
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 + 960);
            a.WriteU32(c.SP + 16, c.RA);
            c.A3 = 1;
            c.RA = 2149241400u;
            DrawImages8x8(c, m);
            c.A1 = 52;
            c.A2 = 212;
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 + 956);
            c.A3 = 1;
            c.RA = 2149241424u;
            DrawImages8x8(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Hint squares for page A0. Entry 6's chain is first set to 8, then only the records
        /// positioned here get 0 at +50. Every square is drawn with 16 in A3 and 16 on the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawNavigationTips(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            c.A0 = 6;
            c.A1 = 8;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 28, c.S1);
            a.WriteU32(c.SP + 24, c.S0);
            c.RA = 2149241476u;
            func_801ACBE4(c, m);
            c.V1 = 2149318656u;
            // -20712 + 6*8 = -20664, so this reads the same chain entry the call above just filled
            // with 8. Records positioned below get 0 at +50 again, and any record left untouched
            // keeps its 8.
            c.V1 = a.ReadU32(c.V1 - 20664);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            // The compare is unsigned, so only pages 0 to 5 use the table. Any other value,
            // negative ones included, gets the hide above and nothing more.
            c.V0 = c.S2 < 6 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = c.S2 << 2;
            } else {
                c.V0 = c.S2 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                // Each slot in the table at +30400 is 4 bytes and holds a code address that the
                // cases below match. Several pages can share one case, which is why the third case
                // still tests the page number.
                c.V0 = a.ReadU32(c.At + 30400);
                bool drawLastRect = true;
                switch (c.V0) {
                    case 2149241556u:
                        c.A0 = c.S1;
                        c.A1 = 32;
                        c.A2 = 176;
                        c.A3 = 16;
                        c.S0 = 16;
                        // The fifth argument goes on the stack at SP+16, as in the MIPS call
                        // convention.
                        a.WriteU32(c.SP + 16, c.S0);
                        c.RA = 2149241584u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 32;
                        c.A2 = 192;
                        a.WriteU16(c.S1 + 50, (ushort)0);
                        c.S1 = a.ReadU32(c.S1);
                        c.A3 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.A0 = c.S1;
                        c.RA = 2149241616u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 32;
                        c.A2 = 208;
                        break;
                    // Draws four squares at x 288, y 32 to 80 in steps of 16. The last one comes
                    // from the shared tail.
                    case 2149241628u:
                        c.A0 = c.S1;
                        c.A1 = 288;
                        c.A2 = 32;
                        c.A3 = 16;
                        c.S0 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.RA = 2149241656u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 288;
                        c.A2 = 48;
                        a.WriteU16(c.S1 + 50, (ushort)0);
                        c.S1 = a.ReadU32(c.S1);
                        c.A3 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.A0 = c.S1;
                        c.RA = 2149241688u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 288;
                        c.A2 = 64;
                        a.WriteU16(c.S1 + 50, (ushort)0);
                        c.S1 = a.ReadU32(c.S1);
                        c.A3 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.A0 = c.S1;
                        c.RA = 2149241720u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 288;
                        c.A2 = 80;
                        break;
                    case 2149241732u:
                        // This case starts at the chain's second record, so the first one keeps
                        // its 8. It draws squares at y 192 and 208.
                        c.A1 = 32;
                        c.A2 = 192;
                        c.A3 = 16;
                        c.S1 = a.ReadU32(c.S1);
                        c.S0 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.A0 = c.S1;
                        c.RA = 2149241764u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 32;
                        c.A2 = 208;
                        a.WriteU16(c.S1 + 50, (ushort)0);
                        c.S1 = a.ReadU32(c.S1);
                        c.A3 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.A0 = c.S1;
                        c.RA = 2149241796u;
                        SetPrimRect_sel(c, m);
                        c.V0 = 2;
                        // Page 2 draws the two hint images in one order. Every other page sharing
                        // this case gets the reverse order.
                        if (c.S2 != c.V0) {
                            a.WriteU16(c.S1 + 50, (ushort)0);
                            c.RA = 2149241832u;
                            func_801AD218(c, m);
                        } else {
                            a.WriteU16(c.S1 + 50, (ushort)0);
                            c.RA = 2149241816u;
                            func_801AD1D0(c, m);
                        }
                        drawLastRect = false;
                        break;
                    case 2149241840u:
                        // This case also skips the first record. It draws one square at (32,192)
                        // and the image from +964 at (52,196), and the shared tail is not used.
                        c.A1 = 32;
                        c.A2 = 192;
                        c.A3 = 16;
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = 16;
                        a.WriteU32(c.SP + 16, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149241872u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 52;
                        c.A2 = 196;
                        a.WriteU16(c.S1 + 50, (ushort)0);
                        c.A0 = 2149056512u;
                        c.A0 = a.ReadU32(c.A0 + 964);
                        c.A3 = 1;
                        c.RA = 2149241900u;
                        DrawImages8x8(c, m);
                        drawLastRect = false;
                        break;
                    case 2149241908u:
                        // Draws two squares at (32,184) and (32,200). The second comes from the
                        // shared tail.
                        c.A0 = c.S1;
                        c.A1 = 32;
                        c.A2 = 184;
                        c.A3 = 16;
                        c.S0 = 16;
                        a.WriteU32(c.SP + 16, c.S0);
                        c.RA = 2149241936u;
                        SetPrimRect_sel(c, m);
                        c.A1 = 32;
                        c.A2 = 200;
                        break;
                    default:
                        // A slot that matches no case is run through the dispatcher, and this
                        // method returns right after it.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // This is the shared tail for the cases that leave A1/A2 set and S0 = 16. It
                // writes 0 to +50 of the current record, steps to the next one and draws the last
                // square there. For example, the first case ends with squares at y 176, 192 and
                // 208, the last coming from here.
                if (drawLastRect) {
                    a.WriteU16(c.S1 + 50, (ushort)0);
                    c.S1 = a.ReadU32(c.S1);
                    c.A3 = 16;
                    a.WriteU32(c.SP + 16, c.S0);
                    c.A0 = c.S1;
                    c.RA = 2149241968u;
                    SetPrimRect_sel(c, m);
                    a.WriteU16(c.S1 + 50, (ushort)0);
                }
            }
            c.RA = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
    }
}
