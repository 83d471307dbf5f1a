using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_ric {
        /// <summary>
        /// Clears the four bytes from 0x80073510 to 0x80073513. RicSetHighJump calls this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8015CC28(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3513, (byte)0);
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3512, (byte)0);
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3511, (byte)0);
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetDebug(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // RA is kept in the stack frame because each call overwrites it with the return
            // address the console code would use.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // Step 240.
            c.A0 = (uint)240;
            c.RA = 0x8015CC60;
            RicSetStep(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetInit(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)32;
            c.At = 0x80070000;
            // The whole of A0 is stored before masking, and only bit 0 picks the pointer: odd
            // gives 0x80155950, even gives 0x8015591C. 0x80073404 is set to 32, and 0x80073428 and
            // 0x8007342A are cleared.
            mem.WriteU16(c.At + 0x3406, (ushort)((ushort)c.A0));
            c.A0 = c.A0 & 1;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x3404, (ushort)((ushort)c.V0));
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x342A, (ushort)((ushort)0));
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x3428, (ushort)((ushort)0));
            if (c.A0 != 0) {
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x5950;
            } else {
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x591C;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x3424, c.V0);
        }

        /// <summary>
        /// A1 is stored to 0x800733E0. An A0 of 1, 2 or 3 also sets 0x80073424 and 0x80073406, to
        /// 0x801554B0/4, 0x801554D0/1 and 0x801554C8/4 respectively. Any other A0 changes neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetCrouch(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            // A0 and A1 move into S1 and S0, which are saved first, because both must survive the
            // RicSetStep and RicSetAnimation calls.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = 2;
            c.RA = 0x8015CCE8;
            RicSetStep(c, m);
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x54C0;
            c.RA = 0x8015CCF8;
            RicSetAnimation(c, m);
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, c.S0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, (uint)0);
            if (c.S1 != c.V0) {
                c.V0 = (uint)2;
            } else {
                c.V0 = (uint)2;
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x54B0;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x3424, c.V0);
                c.V0 = (uint)4;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x3406, (ushort)((ushort)c.V0));
                c.V0 = (uint)2;
            }
            if (c.S1 != c.V0) {
                c.V0 = (uint)3;
            } else {
                c.V0 = (uint)3;
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x54D0;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x3424, c.V0);
                c.V0 = (uint)1;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x3406, (ushort)((ushort)c.V0));
                c.V0 = (uint)3;
            }
            if (c.S1 == c.V0) {
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x54C8;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x3424, c.V0);
                c.V0 = (uint)4;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x3406, (ushort)((ushort)c.V0));
            }
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetStand(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.At = 0x80070000;
            // A0 must be stored before it is reused as the RicSetStep argument.
            mem.WriteU32(c.At + 0x33E0, c.A0);
            mem.WriteU32(c.SP + 16, c.RA);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, (uint)0);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)0));
            c.A0 = (uint)0;
            c.RA = 0x8015CDC0;
            RicSetStep(c, m);
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x53BC;
            c.RA = 0x8015CDD0;
            RicSetAnimation(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetWalk(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // If the halfword at 0x80072F10 is nonzero and 0x80072F9A is zero, this goes to
            // RicSetRun instead. RicSetRun calls back here only when 0x80072F9A is nonzero, so the
            // two never bounce between each other.
            c.V0 = 0x80070000;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x2F10);
            c.SP = c.SP - 24;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.RA);
            } else {
                mem.WriteU32(c.SP + 16, c.RA);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x2F9A);
                if (c.V0 == 0) {
                    c.RA = 0x8015CE10;
                    RicSetRun(c, m);
                    goto l1C;
                }
            }
            c.V0 = 0x80070000;
            c.V0 = c.V0 + 0x2F02;
            c.V1 = (uint)8;
            mem.WriteU16(c.V0, (ushort)((ushort)c.V1));
            // Both 0x80072F10 and 0x80072F02 end at 12. A later RicSetWalk made while 0x80072F10
            // is still nonzero goes to RicSetRun.
            c.V1 = (uint)12;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F10, (ushort)((ushort)c.V1));
            mem.WriteU16(c.V0, (ushort)((ushort)c.V1));
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)0));
            c.A0 = (uint)1;
            c.RA = 0x8015CE48;
            RicSetStep(c, m);
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x5488;
            c.RA = 0x8015CE58;
            RicSetAnimation(c, m);
            // 0x14000 is 81920.
            c.A0 = 0x10000;
            c.A0 = c.A0 | 0x4000;
            c.RA = 0x8015CE64;
            RicSetSpeedX(c, m);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, (uint)0);
            l1C: ;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetRun(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2F9A);
            c.SP = c.SP - 24;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.RA);
            } else {
                mem.WriteU32(c.SP + 16, c.RA);
                c.A0 = (uint)0;
                c.RA = 0x8015CE98;
                RicSetWalk(c, m);
                goto l21C;
            }
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)0));
            c.A0 = (uint)25;
            c.RA = 0x8015CEB0;
            RicSetStep(c, m);
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x5670;
            c.RA = 0x8015CEC0;
            RicSetAnimation(c, m);
            // 0x24000 is 147456, which is 1.8 times the walk value 0x14000.
            c.A0 = 0x20000;
            c.A0 = c.A0 | 0x4000;
            c.RA = 0x8015CECC;
            RicSetSpeedX(c, m);
            // A1 is 0x50001 and A2 is 0. The entity is the word at 0x8006C3B8 (0x80070000 -
            // 0x3C48).
            c.A1 = 0x50000;
            c.A1 = c.A1 | 0x1;
            c.V0 = (uint)40;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F16, (ushort)((ushort)c.V0));
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, (uint)0);
            c.A2 = (uint)0;
            c.RA = 0x8015CEF8;
            RicCreateEntFactoryFromEntity(c, m);
        l21C:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetFall(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            // The word at 0x800733E0 is cleared unless the halfword at 0x80072F70 is 25 or 23.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F70);
            c.V0 = (uint)25;
            mem.WriteU32(c.SP + 20, c.RA);
            if (c.V1 == c.V0) {
                mem.WriteU32(c.SP + 16, c.S0);
            } else {
                mem.WriteU32(c.SP + 16, c.S0);
                c.V0 = (uint)23;
                if (c.V1 != c.V0) {
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33E0, (uint)0);
                }
            }
            // A value of 1 keeps the current animation and leaves 0x80072F64 untouched. A value of
            // 25 keeps the animation and writes 16 to 0x80072F64. Any other value sets animation
            // 0x80155534.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F70;
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = (uint)1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)25;
            } else {
                c.V0 = (uint)25;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)16;
                    goto l68;
                }
                c.V0 = (uint)16;
                c.A0 = 0x80150000;
                c.A0 = c.A0 + 0x5534;
                c.RA = 0x8015CF68;
                RicSetAnimation(c, m);
                // V1 is re-read because it is not preserved across RicSetAnimation.
                c.V1 = mem.ReadU16(c.S0);
            }
            c.V0 = (uint)25;
            if (c.V1 != c.V0) {
                c.V0 = (uint)16;
                goto l80;
            }
            c.V0 = (uint)16;
        l68:
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)c.V0));
        l80:
            c.A0 = (uint)3;
            c.RA = 0x8015CF88;
            RicSetStep(c, m);
            c.V0 = 0x20000;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x2F0A;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, c.V0);
            c.V0 = (uint)8;
            mem.WriteU16(c.A0, (ushort)((ushort)c.V0));
            c.V1 = 0x80070000;
            // This is read back after RicSetStep(3). Only a value of 23 takes the branch below.
            c.V1 = mem.ReadU16(c.V1 + 0x2F70);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F0C, (ushort)((ushort)c.V0));
            c.V0 = (uint)23;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F02, (ushort)((ushort)0));
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F10, (ushort)((ushort)0));
            if (c.V1 != c.V0) {
                c.V0 = (uint)2;
            } else {
                c.V0 = (uint)2;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x2F0C, (ushort)((ushort)0));
                mem.WriteU16(c.A0, (ushort)((ushort)0));
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x3428, (ushort)((ushort)c.V0));
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33E0);
                c.V1 = (uint)16;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x342A, (ushort)((ushort)c.V1));
                // Halves the word at 0x800733E0, rounding toward zero. Adding the sign bit first
                // turns -5 into -2 rather than -3; 5 becomes 2.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x33E0, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

#if false // Left out of the build (see README): needs RicCheckFacing, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetJump(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // A nonzero halfword at 0x80072F92 turns the jump into RicSetFall.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2F92);
            c.SP = c.SP - 24;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.RA);
            } else {
                mem.WriteU32(c.SP + 16, c.RA);
                c.RA = 0x8015D03C;
                RicSetFall(c, m);
                goto lE8;
            }
            c.RA = 0x8015D04C;
            RicCheckFacing(c, m);
            // Animation 0x8015550C is used if RicCheckFacing returns nonzero or the halfword at
            // 0x80073404 is 23. Otherwise the code uses 0x801554F0, clears 0x800733E0 and writes 4
            // to 0x80072F64.
            if (c.V0 != 0) {
                c.V0 = (uint)23;
            } else {
                c.V0 = (uint)23;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                if (c.V1 != c.V0) {
                    goto l94;
                }
            }
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x550C;
            c.RA = 0x8015D078;
            RicSetAnimation(c, m);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3404);
            // When 0x80073404 is 25, the X speed is 0x24000 and 0x80072F64 gets 16. Otherwise the
            // speed is 0x14000 and 0x80072F64 gets 0.
            c.V0 = (uint)25;
            if (c.V1 != c.V0) {
                c.A0 = 0x10000;
            } else {
                c.A0 = 0x10000;
                c.A0 = 0x20000;
                c.A0 = c.A0 | 0x4000;
                c.RA = 0x8015D098;
                RicSetSpeedX(c, m);
                c.V0 = (uint)16;
                goto la8;
            }
            c.A0 = c.A0 | 0x4000;
            c.RA = 0x8015D0A8;
            RicSetSpeedX(c, m);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)0));
            goto lBC;
        l94:
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x54F0;
            c.RA = 0x8015D0C8;
            RicSetAnimation(c, m);
            c.V0 = (uint)4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, (uint)0);
        la8:
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F64, (ushort)((ushort)c.V0));
        lBC:
            c.A0 = (uint)4;
            c.RA = 0x8015D0E4;
            RicSetStep(c, m);
            c.V0 = 0x80150000;
            // A nonzero word at 0x80154570 writes 0xFFFB5000 (-307200) to 0x800733E4. A zero word
            // writes 0xFFFA9000 (-356352).
            c.V0 = mem.ReadU32(c.V0 + 0x4570);
            if (c.V0 == 0) {
                c.V0 = 0xFFFB0000;
            } else {
                c.V0 = 0xFFFB0000;
                c.V0 = c.V0 | 0x5000;
                goto le0;
            }
            c.V0 = 0xFFFA0000;
            c.V0 = c.V0 | 0x9000;
        le0:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, c.V0);
        lE8:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetHighJump(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A0 = (uint)8;
            c.RA = 0x8015D130;
            RicSetStep(c, m);
            c.A0 = 0x10000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, (uint)0);
            c.A0 = c.A0 | 0x4000;
            c.RA = 0x8015D144;
            RicSetSpeedX(c, m);
            // 0xFFF88000 is -491520 as a signed value.
            c.V0 = 0xFFF80000;
            c.V0 = c.V0 | 0x8000;
            c.A0 = 0x80150000;
            c.A0 = c.A0 + 0x579C;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, c.V0);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F62, (ushort)((ushort)0));
            c.RA = 0x8015D16C;
            RicSetAnimation(c, m);
            c.RA = 0x8015D174;
            func_8015CC28(c, m);
            c.A1 = (uint)45;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.A2 = (uint)0;
            c.RA = 0x8015D188;
            RicCreateEntFactoryFromEntity(c, m);
            // Calls through the function pointer stored at 0x8003C7DC, with A0 = 1787.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = (uint)1787;
            c.RA = 0x8015D19C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F92);
            c.V0 = (uint)4;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F18, (ushort)((ushort)c.V0));
            // With a nonzero halfword at 0x80072F92, the value written to 0x800733E4 above is
            // cleared again.
            if (c.V1 == 0) {
                c.RA = mem.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
                return;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, (uint)0);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Scans 16 entries 188 bytes apart, starting with the halfword at 0x80074C08. It returns
        /// 0xFFFFFFFF (-1) as soon as the number of entries whose halfword equals A0 reaches A1.
        /// After a full scan it returns 0 if some entry had a zero halfword 138 bytes before it,
        /// and -1 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicCheckSubwpnChainLimit(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A3 = (uint)0;
            c.A2 = (uint)0;
            c.T0 = (uint)0;
            // A0 and A1 are treated as signed 16-bit values, so the upper halves of both registers
            // are ignored.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x4C08;
            while (true) {
                // Interrupts are polled once per entry, 16 times in a full scan.
                Interrupts.Poll(c, m);
                // Entries with a zero halfword here are counted in T0. At the end only whether T0
                // is nonzero matters.
                c.V0 = mem.ReadU16(c.V1 - 138);
                if (c.V0 == 0) {
                    c.T0 = c.T0 + 1;
                }
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V1);
                if (c.V0 != 0) {
                    if (c.V0 != c.A0) {
                        c.V0 = (int)c.A2 < (int)c.A1 ? 1u : 0u;
                        goto block_8;
                    }
                    c.V0 = (int)c.A2 < (int)c.A1 ? 1u : 0u;
                    c.A2 = c.A2 + 1;
                }
                // The limit is checked after every entry, matching or not, so A1 <= 0 returns -1
                // on the first entry. With A1 = 2, the second matching entry makes A2 = 2 and
                // returns -1 at once.
                c.V0 = (int)c.A2 < (int)c.A1 ? 1u : 0u;
            block_8:
                if (c.V0 == 0) {
                    c.V0 = 4294967295u;
                    return;
                }
                c.V0 = 4294967295u;
                c.A3 = c.A3 + 1;
                c.V0 = (int)c.A3 < 16 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            // T0 < 1 gives 1 when no zero halfword was seen, and negating that gives -1. Otherwise
            // the result is 0.
            c.V0 = c.T0 < 1 ? 1u : 0u;
            c.V0 = 0u - c.V0;
        }

}
}
