/*
 * Updates an entity's per-frame state through step values kept in its fields, working on the
 * CpuContext registers and the PSMemory view of memory. func_801687A8 uses the flag bits returned
 * by RicCheckHolyWaterCollision to scale the signed value at offset 8 before adding it to the word
 * at offset 0. It may halve that value and advance the step at offset 44 through func_80168990,
 * then always continues into func_80168998, which ticks the counter at offset 124 and restores
 * saved registers. RicEntitySubwpnHolyWaterFlame saves S0–S7 and RA, dispatches on the step at
 * offset 0x2C to an init, ignite or burn helper, then restores them. The flame helpers share a
 * linked chain of 52-byte records, whose index is kept at offset 100, and a timer at offset 124.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801687A8(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // A1 = 0 is the argument to the collision check. Its V0 result, a set of flag bits,
            // stays in S1 for the rest of the chain.
            c.A1 = 0;
            c.RA = 0x801687B0;
            RicCheckHolyWaterCollision(c, m);
            c.A0 = ps.ReadU32(c.S0 + 8);
            c.S1 = c.V0;
            // Only a negative value at offset 8 is scaled by the 0xC000/0xD000 nibbles, and only a
            // positive one by 0x8000/0x9000. Zero passes through unchanged, so the word at offset
            // 0 does not move. Factor 10 keeps 10/16 and 13 keeps 13/16: −32 becomes −320/16 =
            // −20.
            if ((int)c.A0 < 0)
            {
                c.V1 = c.S1 & 0xF000;
                if (c.V1 == 0xC000)
                    c.A0 = ScaleSixteenths(c.A0, 10);
                if (c.V1 == 0xD000)
                    c.A0 = ScaleSixteenths(c.A0, 13);
            }
            c.V0 = ps.ReadU32(c.S0 + 8);
            c.V1 = c.S1 & 0xF000;
            // Offset 8 is read again but has not changed since the read above, so the sign test
            // agrees. At most one of the two nibble tests can match.
            if ((int)c.V0 > 0)
            {
                if (c.V1 == 0x8000)
                    c.A0 = ScaleSixteenths(c.A0, 10);
                if (c.V1 == 0x9000)
                    c.A0 = ScaleSixteenths(c.A0, 13);
            }
            // A1 becomes +4, or −4 when offset 8 is negative, and A0 becomes −7. These are the
            // arguments to func_8016840C_ric, whose V0 flags are ORed into S1.
            c.A1 = 4;
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU32(c.S0 + 8);
            // The possibly scaled value is added to the word at offset 0 before A0 is reused as an
            // argument.
            c.V0 = c.A0 + c.V0;
            ps.WriteU32(c.S0, c.V0);
            if ((int)c.V1 < 0)
                c.A1 = 0xFFFFFFFC;
            c.A0 = 0xFFFFFFF9;
            c.A1 = (uint)(short)c.A1;
            c.RA = 0x801688A8;
            func_8016840C_ric(c, m);
            c.S1 = c.S1 | c.V0;
            c.V0 = c.S1 & 1;
            // When bit 0 of the combined flags is clear, the step at offset 44 goes up by one and
            // offset 8 is halved with an arithmetic shift, so −7 becomes −4. func_80168990 stores
            // both before the common tail.
            if (c.V0 == 0)
            {
                c.V1 = ps.ReadU16(c.S0 + 44);
                c.V0 = ps.ReadU32(c.S0 + 8);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                func_80168990(c, m);
                return;
            }
            func_80168998(c, m);
        }

        /// <summary>
        /// Stores V0 into the word at offset 8 and the low half of V1 into offset 44 of the entity
        /// in S0, then continues into func_80168998. It relies on the caller having set those
        /// registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80168990(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            ps.WriteU32(c.S0 + 8, c.V0);
            ps.WriteU16(c.S0 + 44, (ushort)c.V1);
            func_80168998(c, m);
        }

        /// <summary>
        /// From step 3 on, decrements the counter at offset 124 and destroys the entity once it is
        /// negative as a signed halfword (0 becomes −1). Otherwise, when the counter is exactly 2
        /// the step becomes 5. Each such frame also clears offsets 86 and 60 and lowers offset 6 by
        /// 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80168998(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            bool destroyed = false;
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 >= 3)
            {
                c.V0 = ps.ReadU16(c.S0 + 124) - 1u;
                ps.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V1 = (uint)(short)c.V0;
                if ((int)c.V1 < 0)
                {
                    c.V0 = 2;
                    c.A0 = c.S0;
                    c.RA = 0x801689D4;
                    DestroyEntity_ric(c, m);
                    destroyed = true;
                }
                else
                {
                    c.V0 = 5;
                    if (c.V1 == 2)
                        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 6);
                    ps.WriteU16(c.S0 + 86, (ushort)0);
                    ps.WriteU16(c.S0 + 60, (ushort)0);
                    c.V0 = c.V0 - 5;
                    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            // The store of 2 to the halfword at 0x80072F06 is skipped after DestroyEntity_ric,
            // here and in the flame handler.
            if (!destroyed)
            {
                c.V0 = 2;
                c.At = 0x80070000;
                ps.WriteU16(c.At + 0x2F06, (ushort)c.V0);
            }
            // Restores RA, S1 and S0 from SP+24, +20 and +16 and pops 32 bytes, so SP must still
            // point at the frame those registers were saved into.
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        //SoTN_ric::RicEntitySubwpnHolyWaterFlame
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnHolyWaterFlame(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Opens a 0x60-byte frame and saves RA and S0–S7. The helpers overwrite S0, S1, S2 and
            // S4, and the entity is kept in S3, the high byte of halfword 0x30 in S7, and two
            // table bytes in S5 and S6.
            c.SP = c.SP - 0x60;
            ps.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A0;
            ps.WriteU32(c.SP + 0x58, c.RA);
            ps.WriteU32(c.SP + 0x54, c.S7);
            ps.WriteU32(c.SP + 0x50, c.S6);
            ps.WriteU32(c.SP + 0x4C, c.S5);
            ps.WriteU32(c.SP + 0x48, c.S4);
            ps.WriteU32(c.SP + 0x40, c.S2);
            ps.WriteU32(c.SP + 0x3C, c.S1);
            ps.WriteU32(c.SP + 0x38, c.S0);
            c.V0 = ps.ReadU16(c.S3 + 0x30);
            // The low three bits of the word at 0x8003C8C4 pick one of eight 8-byte rows starting
            // at 0x80155D9C. S5 takes byte 0 of that row and S6 takes byte 4; for example, low
            // bits 3 give offset 24.
            c.V1 = ps.ReadU32(0x80040000 - 0x373C);
            c.A0 = ps.ReadU16(c.S3 + 0x2C);
            c.S7 = c.V0 >> 8;
            c.V1 = (c.V1 & 7) << 3;
            c.At = 0x80150000 + c.V1;
            c.S5 = ps.ReadU8(c.At + 0x5D9C);
            c.S6 = ps.ReadU8(c.At + 0x5DA0);

            bool destroyed = false;
            // Step 0 sets up the records, 1 waits and then spawns, and 2 animates. Any other value
            // does nothing besides the store below. Init and Ignite each advance the step by one.
            switch (c.A0)
            {
                case 0:
                    destroyed = HolyWaterFlameInit(c, m, ps);
                    break;
                case 1:
                    HolyWaterFlameIgnite(c, m, ps);
                    break;
                case 2:
                    destroyed = HolyWaterFlameBurn(c, m, ps);
                    break;
            }

            if (!destroyed)
            {
                c.V0 = 2;
                c.At = 0x80070000;
                ps.WriteU16(c.At + 0x2F06, (ushort)c.V0);
            }
            // Restores the saved registers and releases the frame. Both destroy paths also end
            // here.
            c.RA = ps.ReadU32(c.SP + 0x58);
            c.S7 = ps.ReadU32(c.SP + 0x54);
            c.S6 = ps.ReadU32(c.SP + 0x50);
            c.S5 = ps.ReadU32(c.SP + 0x4C);
            c.S4 = ps.ReadU32(c.SP + 0x48);
            c.S3 = ps.ReadU32(c.SP + 0x44);
            c.S2 = ps.ReadU32(c.SP + 0x40);
            c.S1 = ps.ReadU32(c.SP + 0x3C);
            c.S0 = ps.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x60;
        }

        /// <summary>
        /// Returns true only when the entity was destroyed because no record index was obtained.
        /// </summary>
        private static bool HolyWaterFlameInit(CpuContext c, IMemory m, PSMemory ps)
        {
            // Three random levels are made: S4 in 47–110, S1 in 111–174 and S0 in 111–238. They
            // are written to every record at offsets 4/16/28/40, 5/17/29/41 and 6/18/30/42.
            c.RA = 0x80168AC0;
            SoTN_main.rand(c, m);
            c.S4 = (c.V0 & 0x3F) + 47;
            c.RA = 0x80168ACC;
            SoTN_main.rand(c, m);
            c.S1 = (c.V0 & 0x3F) + 111;
            c.RA = 0x80168AD8;
            SoTN_main.rand(c, m);
            c.S0 = (c.V0 & 0x7F) + 111;
            // Calls the function whose address is stored at 0x8003C7B8, with A0 = A1 = 4. Its
            // 16-bit result, sign-extended, is a record index saved at offset 100. A result of −1
            // means no index, so the entity is destroyed.
            c.A0 = 4;
            c.V0 = ps.ReadU32(0x80040000 - 0x3848);
            c.A1 = 4;
            c.RA = 0x80168AF8;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = (uint)(short)c.V0;
            c.V0 = uint.MaxValue;
            ps.WriteU32(c.S3 + 100, c.V1);
            if (c.V1 == c.V0)
            {
                c.A0 = c.S3;
                c.RA = 0x80168DD8;
                DestroyEntity_ric(c, m);
                return true;
            }
            // Record i lives at 0x80086FEC + 52·i, so index 2 gives 0x80087054. The first word of
            // each record links to the next, and a zero link ends the walk.
            c.A3 = c.V1 * 52 + 0x80086FEC;
            c.S2 = 0;
            if (c.A3 != 0)
            {
                c.A2 = 0x1B0;
                c.A1 = 26;
                c.A0 = 0x80070000 + 0x33FC;
                c.V1 = 0x7F;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU8(c.A3 + 40, (byte)c.S4);
                    ps.WriteU8(c.A3 + 28, (byte)c.S4);
                    ps.WriteU8(c.A3 + 16, (byte)c.S4);
                    ps.WriteU8(c.A3 + 4, (byte)c.S4);
                    ps.WriteU8(c.A3 + 41, (byte)c.S1);
                    ps.WriteU8(c.A3 + 29, (byte)c.S1);
                    ps.WriteU8(c.A3 + 17, (byte)c.S1);
                    ps.WriteU8(c.A3 + 5, (byte)c.S1);
                    ps.WriteU8(c.A3 + 42, (byte)c.S0);
                    ps.WriteU8(c.A3 + 30, (byte)c.S0);
                    ps.WriteU8(c.A3 + 18, (byte)c.S0);
                    ps.WriteU8(c.A3 + 6, (byte)c.S0);
                    // Only the first record in the chain has offsets 4–6 and 16–18 cleared,
                    // leaving just its values at 28–30 and 40–42.
                    if (c.S2 == 0)
                    {
                        ps.WriteU8(c.A3 + 16, (byte)0);
                        ps.WriteU8(c.A3 + 4, (byte)0);
                        ps.WriteU8(c.A3 + 17, (byte)0);
                        ps.WriteU8(c.A3 + 5, (byte)0);
                        ps.WriteU8(c.A3 + 18, (byte)0);
                        ps.WriteU8(c.A3 + 6, (byte)0);
                    }
                    ps.WriteU16(c.A3 + 14, (ushort)c.A2);
                    ps.WriteU16(c.A3 + 26, (ushort)c.A1);
                    // Offset 38 gets the halfword at 0x800733FC plus 2. Offsets 14 and 26 get
                    // fixed values, and offset 50 gets 0x7F.
                    c.V0 = ps.ReadU16(c.A0);
                    ps.WriteU16(c.A3 + 50, (ushort)c.V1);
                    c.V0 = c.V0 + 2;
                    ps.WriteU16(c.A3 + 38, (ushort)c.V0);
                    c.A3 = ps.ReadU32(c.A3);
                    c.S2 = c.S2 + 1;
                    if (c.A3 == 0)
                        break;
                }
            }
            // Setting the counter at offset 124 to 1 makes the Ignite step fire on its first call.
            // The step then moves from 0 to 1.
            c.V0 = 0x08800000;
            ps.WriteU32(c.S3 + 52, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 44);
            c.V1 = 1;
            ps.WriteU16(c.S3 + 124, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S3 + 44, (ushort)c.V0);
            return false;
        }

        private static void HolyWaterFlameIgnite(CpuContext c, IMemory m, PSMemory ps)
        {
            // Decrements the counter at offset 124 and returns until its low 16 bits reach zero.
            // With the 1 left by Init, that happens on the first frame.
            c.V0 = ps.ReadU16(c.S3 + 124) - 1u;
            ps.WriteU16(c.S3 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
                return;
            c.A0 = c.S3;
            c.V0 = 11;
            ps.WriteU16(c.S3 + 176, (ushort)c.V0);
            c.RA = 0x80168C08;
            RicSetSubweaponParams(c, m);
            c.A0 = c.S3;
            c.A1 = 0x30004;
            // The value at offset 60, read after RicSetSubweaponParams, is kept at offset 132 for
            // the burn step to copy back.
            c.A2 = ps.ReadU16(c.S3 + 60);
            c.V1 = ps.ReadU16(c.S3 + 6);
            c.V0 = 4;
            ps.WriteU8(c.S3 + 70, (byte)c.V0);
            // Offset 6 is lowered by 10 only while RicCreateEntFactoryFromEntity runs with A1 =
            // 0x30004 and A2 = 0. It is raised by 10 right after, so its net value is unchanged.
            c.V1 = c.V1 - 10;
            ps.WriteU16(c.S3 + 132, (ushort)c.A2);
            c.A2 = 0;
            ps.WriteU16(c.S3 + 6, (ushort)c.V1);
            c.RA = 0x80168C38;
            RicCreateEntFactoryFromEntity(c, m);
            c.V0 = ps.ReadU16(c.S3 + 6);
            // Starts the burn by setting the counter at offset 124 to 80, offset 128 to a random
            // 18–33, and offset 126 to a random 0–4095 phase, then moves to step 2.
            c.V1 = 80;
            ps.WriteU16(c.S3 + 124, (ushort)c.V1);
            c.V0 = c.V0 + 10;
            ps.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.RA = 0x80168C50;
            SoTN_main.rand(c, m);
            c.V0 = (c.V0 & 0xF) + 18;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.RA = 0x80168C60;
            SoTN_main.rand(c, m);
            c.V1 = ps.ReadU16(c.S3 + 44);
            c.V0 = c.V0 & 0xFFF;
            ps.WriteU16(c.S3 + 126, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S3 + 44, (ushort)c.V1);
        }

        private static bool HolyWaterFlameBurn(CpuContext c, IMemory m, PSMemory ps)
        {
            // S4 is −1 when halfword 20 is zero and +1 otherwise. It offsets the first x entry
            // below.
            c.S4 = ps.ReadU16(c.S3 + 20) == 0 ? uint.MaxValue : 1u;
            c.S2 = 0;
            // The old phase at offset 126 seeds this frame, while the stored phase advances by
            // 192.
            c.V0 = ps.ReadU16(c.S3 + 126);
            c.S1 = c.SP + 16;
            c.S0 = (uint)(short)c.V0;
            c.V0 = c.V0 + 192;
            ps.WriteU16(c.S3 + 126, (ushort)c.V0);
            // Fills the four halfwords at SP+16..22 with the x at offset 2 plus rsin(phase)>>10,
            // stepping the phase by 1024 each pass.
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x80168CB0;
                SoTN_main.rsin(c, m);
                c.S0 = c.S0 + 1024;
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.V0 >> 10);
                c.V1 = ps.ReadU16(c.S3 + 2) + c.V0;
                ps.WriteU16(c.S1, (ushort)c.V1);
                c.S1 = c.S1 + 2;
            } while ((int)c.S2 < 4);

            // Entry 4 (SP+24) is the plain x, and entry 0 is replaced by x + S4. The five x values
            // therefore have fixed ends and moving middles.
            c.V0 = ps.ReadU16(c.S3 + 2);
            ps.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = c.S4 + ps.ReadU16(c.S3 + 2);
            ps.WriteU16(c.SP + 16, (ushort)c.V0);
            // Height = (rsin(counter·64 + 2048)>>8 + offset 128)·3/2, where the ·3/2 uses an
            // arithmetic shift that rounds down. T3 keeps this height.
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 124);
            c.A0 = (uint)(short)((c.A0 << 6) + 2048);
            c.RA = 0x80168D0C;
            SoTN_main.rsin(c, m);
            c.V1 = ps.ReadU16(c.S3 + 128);
            c.V0 = (uint)(short)((uint)((int)c.V0 >> 8) + c.V1);
            c.A2 = (uint)((int)(c.V0 * 3) >> 1);
            c.T3 = c.A2;
            // Five y values at SP+32..40 split the span from (offset 6 − height) to offset 6 into
            // quarters, using truncating midpoints. For example, bottom 100 and height 24 give 76,
            // 82, 88, 94, 100. Each y sits 16 bytes after its matching x entry.
            c.V1 = ps.ReadU16(c.S3 + 6) - c.A2;
            ps.WriteU16(c.SP + 32, (ushort)c.V1);
            c.V1 = (uint)(short)c.V1;
            c.A1 = ps.ReadU16(c.S3 + 6);
            ps.WriteU16(c.SP + 40, (ushort)c.A1);
            c.A1 = (uint)(short)c.A1;
            c.V0 = Midpoint(c.V1, c.A1);
            ps.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = (uint)(short)c.V0;
            c.V1 = Midpoint(c.V1, c.V0);
            c.V0 = Midpoint(c.V0, c.A1);
            ps.WriteU16(c.SP + 34, (ushort)c.V1);
            ps.WriteU16(c.SP + 38, (ushort)c.V0);

            // Decrements the counter. Once it is negative as a signed halfword, the entity is
            // destroyed and none of this frame's values are written to the records.
            c.V1 = ps.ReadU32(c.S3 + 100);
            c.A0 = ps.ReadU16(c.S3 + 124) - 1u;
            c.A3 = c.V1 * 52 + 0x80086FEC;
            ps.WriteU16(c.S3 + 124, (ushort)c.A0);
            c.V0 = c.A0 << 16;
            if ((int)c.V0 < 0)
            {
                c.A0 = c.S3;
                c.RA = 0x80168DD8;
                DestroyEntity_ric(c, m);
                return true;
            }

            // Offset 60 gets the saved value from offset 132 when the new counter is a multiple of
            // 4, and zero otherwise. It stays zero once the counter is below 21.
            if ((c.A0 & 3) == 0)
                ps.WriteU16(c.S3 + 60, (ushort)ps.ReadU16(c.S3 + 132));
            else
                ps.WriteU16(c.S3 + 60, (ushort)0);
            c.S2 = 0;
            if ((short)ps.ReadU16(c.S3 + 124) < 21)
                ps.WriteU16(c.S3 + 60, (ushort)0);

            if (c.A3 != 0)
            {
                // Records fade once the counter is at or below T2 = 2·S7 + 24. T1 and T0 are S6
                // minus 128 and minus 112.
                c.T2 = (c.S7 << 1) + 24;
                c.T1 = c.S6 - 128;
                c.T0 = c.S6 - 112;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A2 = c.S2 << 1;
                    // Fading lowers offsets 5 and 6 by 5 while they are at least 10, and offset 4
                    // by 8 while it is at least 16, using byte adds of 251 and 248. For example,
                    // 12 becomes 7 and then holds. The result is copied to the three later groups.
                    if ((int)c.T2 >= (short)ps.ReadU16(c.S3 + 124))
                    {
                        if (ps.ReadU8(c.A3 + 5) >= 10)
                            ps.WriteU8(c.A3 + 5, (byte)(ps.ReadU8(c.A3 + 5) + 251));
                        if (ps.ReadU8(c.A3 + 6) >= 10)
                            ps.WriteU8(c.A3 + 6, (byte)(ps.ReadU8(c.A3 + 6) + 251));
                        if (ps.ReadU8(c.A3 + 4) >= 16)
                            ps.WriteU8(c.A3 + 4, (byte)(ps.ReadU8(c.A3 + 4) + 248));
                        c.V0 = ps.ReadU8(c.A3 + 5);
                        c.V1 = ps.ReadU8(c.A3 + 4);
                        c.A0 = ps.ReadU8(c.A3 + 6);
                        ps.WriteU8(c.A3 + 41, (byte)c.V0);
                        ps.WriteU8(c.A3 + 29, (byte)c.V0);
                        ps.WriteU8(c.A3 + 17, (byte)c.V0);
                        ps.WriteU8(c.A3 + 40, (byte)c.V1);
                        ps.WriteU8(c.A3 + 28, (byte)c.V1);
                        ps.WriteU8(c.A3 + 16, (byte)c.V1);
                        ps.WriteU8(c.A3 + 42, (byte)c.A0);
                        ps.WriteU8(c.A3 + 30, (byte)c.A0);
                        ps.WriteU8(c.A3 + 18, (byte)c.A0);
                    }
                    // Record i spans entries i and i+1. Its left and right x are the entry ± 8, at
                    // offsets 8/20 and 32/44, with y at 10/22 and 34/46.
                    c.V1 = c.SP + 16 + c.A2;
                    // Bytes 12/24 get S5 − (7i + 128), and 36/48 use i + 1 instead, so each record
                    // starts where the previous one ended.
                    c.A0 = c.S5 - (c.S2 * 7 + 128);
                    ps.WriteU16(c.A3 + 8, (ushort)(ps.ReadU16(c.V1) - 8));
                    ps.WriteU16(c.A3 + 20, (ushort)(ps.ReadU16(c.V1) + 8));
                    ps.WriteU16(c.A3 + 10, (ushort)ps.ReadU16(c.V1 + 16));
                    ps.WriteU16(c.A3 + 22, (ushort)ps.ReadU16(c.V1 + 16));
                    ps.WriteU16(c.A3 + 32, (ushort)(ps.ReadU16(c.V1 + 2) - 8));
                    ps.WriteU16(c.A3 + 44, (ushort)(ps.ReadU16(c.V1 + 2) + 8));
                    c.A1 = c.SP + 34 + c.A2;
                    ps.WriteU16(c.A3 + 34, (ushort)ps.ReadU16(c.A1));
                    c.A2 = c.S2 + 1;
                    c.V1 = c.S5 - (c.A2 * 7 + 128);
                    c.V0 = ps.ReadU16(c.A3 + 50);
                    c.A1 = ps.ReadU16(c.A1);
                    ps.WriteU8(c.A3 + 24, (byte)c.A0);
                    ps.WriteU8(c.A3 + 12, (byte)c.A0);
                    ps.WriteU8(c.A3 + 48, (byte)c.V1);
                    ps.WriteU8(c.A3 + 36, (byte)c.V1);
                    ps.WriteU8(c.A3 + 37, (byte)c.T1);
                    ps.WriteU8(c.A3 + 13, (byte)c.T1);
                    ps.WriteU8(c.A3 + 49, (byte)c.T0);
                    ps.WriteU8(c.A3 + 25, (byte)c.T0);
                    // Bit 3 of offset 50 is cleared on each record written this frame. It is set
                    // only on the record where the height check below fails.
                    c.V0 = c.V0 & 0xFFF7;
                    ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 46, (ushort)c.A1);
                    c.V0 = (uint)((short)ps.ReadU16(c.SP + 40) - (short)ps.ReadU16(c.SP + 32));
                    // If the column height (bottom y minus top y) is less than 7, the current
                    // record is marked and the entity is destroyed.
                    if ((int)c.V0 < 7)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.A3 + 50) | 8u;
                        c.A0 = c.S3;
                        ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.RA = 0x80168E08;
                        DestroyEntity_ric(c, m);
                        return true;
                    }
                    c.A3 = ps.ReadU32(c.A3);
                    c.S2 = c.A2;
                    if (c.A3 == 0)
                        break;
                }
            }

            // Byte 71 gets half the low 16 bits of the height, and offset 18 gets its negated
            // signed value halved by an arithmetic shift. Height 24 gives 12 and −12.
            c.V0 = c.T3 << 16;
            c.V1 = c.V0 >> 17;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(-(int)c.V0 >> 1);
            ps.WriteU8(c.S3 + 71, (byte)c.V1);
            ps.WriteU16(c.S3 + 18, (ushort)c.V0);
            return false;
        }

        /// <summary>
        /// Multiplies, then divides by 16 as signed, truncating toward zero, so −33 with factor 10
        /// gives −20.
        /// </summary>
        private static uint ScaleSixteenths(uint value, uint factor)
        {
            return (uint)((int)(value * factor) / 16);
        }

        /// <summary>
        /// Signed average truncated toward zero: 76 and 100 give 88, and −3 and 0 give −1.
        /// </summary>
        private static uint Midpoint(uint first, uint second)
        {
            return (uint)(((int)first + (int)second) / 2);
        }
    }
}
