namespace Recompiled
{
    public static partial class SoTN_ric
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_ric(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // A false hook result skips both the callback and the clear.
            if(!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.PreDestroyPlayerEntity, c, m)) { return; }
            DestroyEntity_ric_Impl(c, m);
        }

        /// <summary>
        /// Clears the 47-word (188-byte) record at A0. If bit 0x800000 of its +52 word is set, it
        /// first calls the routine whose pointer is at 0x80040000-14412, passing the record's +100
        /// word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_ric_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24u;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 &= c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14412u);
                c.A0 = memory.ReadU32(c.S0 + 100u);
                c.RA = 2148887704u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                // Polling inside the loop lets emulated interrupts run while the record is
                // cleared.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU32(c.A0, 0u);
                c.V1 += 1u;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 += 4u;
            }
            // Leaves A0 at record+188.
            c.A0 += 4u;
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP += 24u;
        }

        /// <summary>
        /// Returns 0 unless the word at 0x80073404 is 0x10000. Returns 2 when the word at
        /// 0x800974A0 is 11 and both combined coordinates are within 3 of 8000 and 2127. Otherwise
        /// a value of 43 leads to a second pair of checks that gives 4 or 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetTeleportToOtherCastle_ric(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 13316u);
            c.V0 = 0x10000u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 29856u);
            c.V0 = 11u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 12464u);
                c.V1 = 0x80090000u;
                c.V1 = memory.ReadU32(c.V1 + 29680u);
                // A coordinate is built as high * 256 + low. For example, high 31 and low 64 give
                // 7936 + 64 = 8000, a distance of 0. The absolute difference must be below 4, so
                // 7997..8003 match.
                c.V0 <<= 8;
                c.V0 += c.V1;
                c.V0 -= 8000u;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 + 12468u);
                    c.V1 = 0x80090000u;
                    c.V1 = memory.ReadU32(c.V1 + 29684u);
                    c.V0 <<= 8;
                    c.V0 += c.V1;
                    c.V0 -= 2127u;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2u;
                        return;
                    }
                }
            }
            // Reached when the value is not 11 or a check above failed. The word is reread here.
            c.A0 = 0x80090000u;
            c.A0 = memory.ReadU32(c.A0 + 29856u);
            c.V1 = 43u;
            if (c.A0 != c.V1)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 12464u);
            c.A0 = 0x80090000u;
            c.A0 = memory.ReadU32(c.A0 + 29680u);
            c.V1 <<= 8;
            c.V1 += c.A0;
            c.V1 -= 8384u;
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V1 = (int)c.V1 < 4 ? 1u : 0u;
            if (c.V1 != 0u)
            {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 12468u);
                c.V1 = 0x80090000u;
                c.V1 = memory.ReadU32(c.V1 + 29684u);
                c.V0 <<= 8;
                c.V0 += c.V1;
                c.V0 -= 14407u;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                // Turns the 0/1 test into 0 or 4.
                c.V0 <<= 2;
            }
        }

        /// <summary>
        /// Probes three rows. Each row is offset from the halfword at 0x800733DE by the next signed
        /// entry of the halfword table at 0x80154568. For each row, the routine behind the pointer
        /// at 0x80040000-14404 is called at the base from 0x800733DA, at base+4 and at base-4.
        /// Returns the 1-based number of the first row where any probe hits, or 0 when none does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80156DE4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 104u;
            memory.WriteU32(c.SP + 80u, c.S4);
            c.S4 = 0x80070000u;
            c.S4 = (uint)(short)memory.ReadU16(c.S4 + 13274u);
            memory.WriteU32(c.SP + 92u, c.S7);
            c.S7 = 65u;
            memory.WriteU32(c.SP + 72u, c.S2);
            c.S2 = 0u;
            memory.WriteU32(c.SP + 88u, c.S6);
            c.S6 = 0x80040000u;
            c.S6 -= 14404u;
            memory.WriteU32(c.SP + 84u, c.S5);
            c.S5 = 1u;
            memory.WriteU32(c.SP + 76u, c.S3);
            c.S3 = 0x10000u;
            memory.WriteU32(c.SP + 100u, c.RA);
            memory.WriteU32(c.SP + 96u, c.FP);
            memory.WriteU32(c.SP + 68u, c.S1);
            memory.WriteU32(c.SP + 64u, c.S0);
            c.T0 = c.S4 + 4u;
            c.FP = c.S4 - 4u;
            memory.WriteU32(c.SP + 56u, c.T0);
            c.A0 = c.S4;
            bool exitedEarly = false;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = c.SP + 16u;
                c.V0 = c.S2 << 1;
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 13278u);
                c.At = 0x80150000u;
                c.At += c.V0;
                c.V0 = (uint)(short)memory.ReadU16(c.At + 17768u);
                c.A3 = 0u;
                c.S1 = c.V1 + c.V0;
                c.V0 = memory.ReadU32(c.S6);
                c.A1 = c.S1;
                c.RA = 2148888180u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A1 = c.S1;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = memory.ReadU32(c.SP + 56u);
                c.V0 = memory.ReadU32(c.SP + 16u);
                // The routine pointer is reloaded before every call.
                c.V1 = memory.ReadU32(c.S6);
                c.V0 = c.S7 & c.V0;
                c.V0 ^= c.S5;
                // A probe counts as a hit only when its result word masked with 65 equals exactly
                // 1, meaning bit 0 is set and bit 6 is clear.
                c.S0 = c.V0 < 1u ? 1u : 0u;
                c.RA = 2148888220u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.V0 = memory.ReadU32(c.SP + 16u);
                c.V0 = c.S7 & c.V0;
                if (c.V0 != c.S5)
                {
                    c.A0 = c.FP;
                }
                else
                {
                    c.A0 = c.FP;
                    c.S0 += 1u;
                }
                c.A1 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = memory.ReadU32(c.S6);
                c.A3 = 0u;
                c.RA = 2148888268u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
                c.V0 = c.S7 & c.V0;
                if (c.V0 == c.S5)
                {
                    c.S0 += 1u;
                }
                if (c.S0 == 0u)
                {
                    c.V0 = 0x10000u;
                }
                else
                {
                    c.V0 = 0x10000u;
                    // S3 starts at 0x10000 and gains 0x10000 per row, so its upper half is the row
                    // number; a hit in the second row returns 2.
                    c.V0 = (uint)((int)c.S3 >> 16);
                    exitedEarly = true;
                    break;
                }
                c.S3 += c.V0;
                c.S2 += 1u;
                c.V0 = (int)c.S2 < 3 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.S4;
            }
            if (!exitedEarly)
            {
                c.A0 = c.S4;
                c.V0 = 0u;
            }
            c.RA = memory.ReadU32(c.SP + 100u);
            c.FP = memory.ReadU32(c.SP + 96u);
            c.S7 = memory.ReadU32(c.SP + 92u);
            c.S6 = memory.ReadU32(c.SP + 88u);
            c.S5 = memory.ReadU32(c.SP + 84u);
            c.S4 = memory.ReadU32(c.SP + 80u);
            c.S3 = memory.ReadU32(c.SP + 76u);
            c.S2 = memory.ReadU32(c.SP + 72u);
            c.S1 = memory.ReadU32(c.SP + 68u);
            c.S0 = memory.ReadU32(c.SP + 64u);
            c.SP += 104u;
        }

#if false // Left out of the build (see README): needs RicDebugOff, which nothing defines
        /// <summary>
        /// Stores the A0 argument as a halfword at 0x80072F7C. Resets the record at 0x800733D8, the
        /// block at 0x80072BD0 and the three records that follow, fills two random arrays, and
        /// creates factories depending on the word at 0x80097C98.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RicInit(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 48u;
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 40u, c.S6);
            c.S6 = 0x80070000u;
            c.S6 += 13272u;
            c.A0 = c.S6;
            memory.WriteU32(c.SP + 44u, c.RA);
            memory.WriteU32(c.SP + 36u, c.S5);
            memory.WriteU32(c.SP + 32u, c.S4);
            memory.WriteU32(c.SP + 28u, c.S3);
            memory.WriteU32(c.SP + 24u, c.S2);
            memory.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2148888440u;
            // The hooked entry is used so the hook also sees this clear.
            DestroyEntity_ric(c, m);
            c.A1 = 244u;
            c.A0 = 0x80070000u;
            c.A0 += 11216u;
            c.V0 = 0x200000u;
            // These fields are written after DestroyEntity_ric has zeroed the 188-byte record at
            // S6, so moving them above that call would lose them.
            memory.WriteU32(c.S6, c.V0);
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU16(c.V1 + 29704u);
            c.S2 = 0u;
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 13276u, c.V0);
            c.V0 = 0xFFFF8010u;
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13356u, (ushort)c.V0);
            c.V0 = 0x8120u;
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13294u, (ushort)c.V0);
            c.V0 = 0x100u;
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13300u, (ushort)c.V0);
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13298u, (ushort)c.V0);
            c.V0 = 0x18u;
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13292u, 0);
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13306u, (ushort)c.V0);
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 13308u, (ushort)c.V1);
            // Zeroes 244 words (976 bytes) from 0x80072BD0 up to 0x80072FA0. The words at 12064
            // and 12068 and the halfword at 12156 fall inside this range, so they must be set
            // after the loop.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU32(c.A0, 0u);
                c.S2 += 1u;
                c.V0 = (int)c.S2 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 += 4u;
            }
            c.A0 += 4u;
            c.S0 = 1u;
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 12068u, c.S0);
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 12064u, c.S0);
            c.A0 = 0u;
            c.RA = 2148888600u;
            RicSetStand(c, m);
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 29856u);
            c.V0 = 0x80150000u;
            c.V0 += 21632u;
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 13348u, c.V0);
            c.V0 = 31u;
            c.At = 0x80070000u;
            memory.WriteU16(c.At + 12156u, (ushort)c.S1);
            // Writes 1 to 0x80154570 only when the word at 0x800974A0 is 31, and 0 otherwise. S0
            // still holds 1 from the stores above.
            if (c.V1 == c.V0)
            {
                c.At = 0x80150000u;
                memory.WriteU32(c.At + 17776u, c.S0);
            }
            else
            {
                c.At = 0x80150000u;
                memory.WriteU32(c.At + 17776u, 0u);
            }
            c.At = 0x80090000u;
            memory.WriteU8(c.At + 32055u, (byte)0);
            c.S2 = 0u;
            c.RA = 2148888684u;
            RicDebugOff(c, m);
            c.S3 = 0x80170000u;
            c.S3 += 22872u;
            // Fills two parallel 32-word arrays, 128 bytes apart, at 0x80175958 and 0x801759D8.
            // Each entry uses an angle of 256..1279 and a scale of 256..511. The cosine term is
            // (rcos << 4) * scale >> 8. The sine term is negated and shifted by only 7, so it
            // comes out at twice the cosine term's scale. Only the low 32 bits of each product are
            // kept.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 2148888700u;
                SoTN_main.rand(c, m);
                c.S0 = c.V0 & 1023u;
                c.S0 += 256u;
                c.RA = 2148888712u;
                SoTN_main.rand(c, m);
                c.A0 = c.S0;
                c.S1 = c.V0 & 255u;
                c.S1 += 256u;
                c.RA = 2148888728u;
                SoTN_main.rcos(c, m);
                c.V0 <<= 4;
                long b = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                memory.WriteU32(c.S3, c.V0);
                c.RA = 2148888756u;
                SoTN_main.rsin(c, m);
                c.V0 <<= 4;
                long e = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.V1 = c.S2 << 2;
                c.S2 += 1u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V0 = 0u - c.V0;
                c.At = 0x80170000u;
                c.At += c.V1;
                memory.WriteU32(c.At + 23000u, c.V0);
                c.V0 = (int)c.S2 < 32 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S3 += 4u;
            }
            c.S3 += 4u;
            c.S1 = 0x80070000u;
            c.S1 += 13460u;
            c.S2 = 0u;
            c.S5 = 0xFFFF8010u;
            c.S4 = 0x8120u;
            c.S3 = 0x08020000u;
            c.S0 = c.S1 + 52u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14456u);
            c.V1 = 0x80150000u;
            c.V1 += 12460u;
            c.V0 += 64u;
            memory.WriteU32(c.V0, c.V1);
            c.V0 += 4u;
            c.V1 = 0x80150000u;
            c.V1 += 15008u;
            memory.WriteU32(c.V0, c.V1);
            c.V0 += 4u;
            c.V1 = 0x80150000u;
            c.V1 += 15652u;
            memory.WriteU32(c.V0, c.V1);
            c.V1 = 0x80150000u;
            c.V1 += 16808u;
            memory.WriteU32(c.V0 + 4u, c.V1);
            // These three records directly follow the one at 13272, since 13460 - 13272 = 188, the
            // size DestroyEntity_ric clears. S0 points at each record's +52 word, so the stores
            // land at +84, +90, +22 and +52. Offsets +84 and +22 get the same 0x8010 and 0x8120 as
            // the first record. Offset +90 gets the 1-based index, because S2 is raised before the
            // store.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2148888912u;
                DestroyEntity_ric(c, m);
                c.V0 = c.S2 + 1u;
                c.S2 = c.V0;
                memory.WriteU16(c.S0 + 32u, (ushort)c.S5);
                memory.WriteU16(c.S0 + 38u, (ushort)c.S2);
                memory.WriteU16(c.S0 - 30u, (ushort)c.S4);
                memory.WriteU32(c.S0 + 0u, c.S3);
                c.S0 += 188u;
                c.V0 = (int)c.S2 < 3 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S1 += 188u;
            }
            c.S1 += 188u;
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 6u;
            c.RA = 2148888976u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and multiplied by 52 through shifts (3v,
            // 12v, 13v, 52v). This selects a 52-byte entry of the table at 0x80086FEC; for
            // example, v = 2 gives 0x80087054.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.A0 = 0x80080000u;
            c.A0 += 28652u;
            c.A0 = c.V1 + c.A0;
            // 13560 lies 100 bytes into the first helper record at 13460, the offset whose word
            // DestroyEntity_ric passes to its callback. 13512 is that record's +52 word, so
            // setting bit 0x800000 below means destroying this record calls the pointer at
            // 0x80040000-14412 with this result.
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 13560u, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU32(c.V0 + 13512u);
            c.V1 = 8388608u;
            c.V0 |= c.V1;
            c.At = 0x80070000u;
            memory.WriteU32(c.At + 13512u, c.V0);
            if (c.A0 == 0u)
            {
                c.V0 = 0x10Au;
            }
            else
            {
                c.V0 = 0x10Au;
                // Walks a chain linked through each node's +0 word until it reaches null, writing
                // 0x10A into the halfword at +50 of every node.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.A0 = memory.ReadU32(c.A0 + 0u);
                } while (c.A0 != 0u);
            }
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 31896u);
            c.V0 = 6u;
            // The word at 0x80097C98 is read again after a factory and RicSetInit pair, so a value
            // changed by those calls decides the later checks. Each factory argument carries the
            // RicSetInit number in its upper 16 bits and 77 in its lower 16 bits.
            if (c.V1 != c.V0)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                c.A0 = c.S6;
                c.A1 = 65536u;
                c.A1 |= 77u;
                c.A2 = 0u;
                c.RA = 2148889116u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A0 = 1u;
                c.RA = 2148889124u;
                RicSetInit(c, m);
                c.V1 = 0x80090000u;
                c.V1 = memory.ReadU32(c.V1 + 31896u);
                c.V0 = 4u;
            }
            if (c.V1 != c.V0)
            {
                c.A1 = 196608u;
            }
            else
            {
                c.A1 = 196608u;
                c.A0 = c.S6;
                c.A1 |= 77u;
                c.A2 = 0u;
                c.RA = 2148889160u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A0 = 3u;
                c.RA = 2148889168u;
                RicSetInit(c, m);
            }
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 31896u);
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S6;
            }
            else
            {
                c.A0 = c.S6;
                c.A1 = 327680u;
                c.A1 |= 77u;
                c.A2 = 0u;
                c.RA = 2148889204u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A0 = 5u;
                c.RA = 2148889212u;
                RicSetInit(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 44u);
            c.S6 = memory.ReadU32(c.SP + 40u);
            c.S5 = memory.ReadU32(c.SP + 36u);
            c.S4 = memory.ReadU32(c.SP + 32u);
            c.S3 = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP += 48u;
        }
#endif

#if false // Left out of the build (see README): needs CheckStageCollision_ric_Impl, itself left out
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckStageCollision_ric(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            CheckStageCollision_ric_Impl(c, m);
        }
#endif
    }
}
