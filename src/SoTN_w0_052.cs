using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// All members are static and take the register context plus memory; each one that touches
    /// memory casts IMemory to PSMemory first, so any other IMemory implementation throws
    /// InvalidCastException before anything is written.
    /// </summary>
    public static class SoTN_w0_052
    {
        /// <summary>
        /// Wipes the record at A0. When bit 0x00800000 of its word +52 is set, the routine whose
        /// address sits at 0x80040000-14412 is first called with A0 = the record's word +100; that
        /// call has to come first because the clearing loop zeroes +100 and +52 along with
        /// everything else in the first 188 bytes. The caller's S0 and RA survive, which
        /// DestroyEntityWeapon and the step handlers depend on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 24-byte frame: S0 is saved at SP+16 and RA at SP+20 because S0 carries the record
            // pointer across the dispatched call.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            // 8388608 is 0x00800000. Both spell setups write 0x04810000 to +52, which contains
            // this bit, so their records always take the call; the values 0x60000 and 0x08000000
            // that EntityWeaponAttack writes there do not.
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14412);
                c.A0 = ps.ReadU32(c.S0 + 100);
                // RA is set to the return point before the call, as before every call in this
                // class; Dispatcher.Call runs whatever address was just loaded from memory.
                c.RA = 0x8017ACE8u;
                Dispatcher.Call(c, m, c.V0);
            }
            // The loop stores before it tests: V1 runs 0..46, so exactly 47 words (188 bytes) are
            // cleared, covering +0 through +187.
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0;
            L_80156C90:
            Interrupts.Poll(c, m);
            ps.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            // Signed compare of the incremented count with 47 ends the loop right after the 47th
            // store.
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_80156CC0;
            }
            c.A0 = c.A0 + 4;
            goto L_80156C90;
            L_80156CC0:
            c.A0 = c.A0 + 4;
            // Restoring S0 here is what lets callers keep their own S0 values across a
            // DestroyEntity call.
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Refreshes one half of a 1536-byte area at 0x80070000-4660 and uploads the whole area. A0
        /// indexes a table of source pointers at 0x80180000-21476, and the flag at 0x80180000-21472
        /// picks the destination half at offset flag*768. A null source pointer returns at once
        /// with nothing copied and nothing uploaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V1 = 0x80180000u;
            // V1 = the flag; 0 and 1 select the first and second 768-byte half, and each larger
            // value would step a further 768 bytes.
            c.V1 = ps.ReadU32(c.V1 - 21472);
            // Table index in bytes: A0 = 2 reads the pointer at 0x80180000-21476+8.
            c.A0 = c.A0 << 2;
            ps.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.A1 = ps.ReadU32(c.At - 21476);
            // V0 = ((flag*2)+flag)*256 = flag*768 bytes.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 - 4660;
            // The destination add happens on both paths; only the non-null path goes on to use it.
            if (c.A1 == 0)
            {
                c.V1 = c.V0 + c.V1;
                goto L_8015D0C0;
            }
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copy loop: A0 counts halfwords and the test follows the increment, so passes 1..384
            // each move one halfword from A1 to V1, 768 bytes in all.
            L_8015D074:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.A1);
            c.A1 = c.A1 + 2;
            c.A0 = c.A0 + 1;
            ps.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = ((int)c.A0 < 0x180) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_8015D0A4;
            }
            c.V1 = c.V1 + 2;
            goto L_8015D074;
            L_8015D0A4:
            c.V1 = c.V1 + 2;
            // Rectangle for LoadImage at SP+16, four halfwords in store order: SP+16 = 0, SP+18 =
            // 241, SP+20 = 256, SP+22 = 3, the x, y, w, h order of the library's rectangle. 256*3
            // halfwords are 1536 bytes, so both halves go up in one call, including the half that
            // was not refreshed.
            c.V0 = 256;
            ps.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 241;
            c.A0 = c.SP + 16;
            // A0 points at the rectangle and A1 at the start of the area, not at the half just
            // written.
            c.A1 = 0x80070000u;
            c.A1 = c.A1 - 4660;
            ps.WriteU16(c.SP + 16, 0);
            ps.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017ADA4u;
            SoTN_main.LoadImage(c, m);
            L_8015D0C0:
            c.RA = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Stores A0 into the structure whose address is read from 0x80040000-14456, at offset 0x40
        /// when the flag at 0x80180000-21472 is 0 and at 0x48 for any other flag value; e.g. flag 1
        /// writes at base+0x48. The handlers in this class pass A0 = 0x80180000-24512.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 14456);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                goto L_8015CE40;
            }
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 + 0x8;
            ps.WriteU32(c.V1, c.A0);
            return;
            L_8015CE40:
            c.V1 = c.V1 + 0x40;
            ps.WriteU32(c.V1, c.A0);
        }
        /// <summary>
        /// Same selection as SetSpriteBank1, one word further on: offset 0x44 for flag 0 and 0x4C
        /// for any nonzero flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 14456);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                goto L_8015CE8C;
            }
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 0x8;
            ps.WriteU32(c.V1, c.A0);
            return;
            L_8015CE8C:
            c.V1 = c.V1 + 0x44;
            ps.WriteU32(c.V1, c.A0);
        }
        /// <summary>
        /// Writes the low byte of A0 to +172 and zeroes halfwords +80 and +82 of the record whose
        /// address is stored at 0x80070000-15432. The pointer is reloaded before the halfword
        /// stores, but nothing in between changes it, so all three writes land on the same record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            ps.WriteU8(c.V0 + 172, (byte)c.A0);
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            ps.WriteU16(c.V0 + 82, 0);
            ps.WriteU16(c.V0 + 80, 0);
        }
        /// <summary>
        /// Pulls the signed word +8 of the record named by 0x80070000-15432 toward zero by A0 and
        /// clamps at zero instead of overshooting. With A0 = 0x1000: -0x3000 becomes -0x2000,
        /// 0x2800 becomes 0x1800, and 0x800 becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 - 15432);
            c.V0 = ps.ReadU32(c.V1 + 8);
            // Negative value: A0 is added; a result of exactly 0 takes the plain store-and-return
            // branch.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    ps.WriteU32(c.V1 + 8, c.V0);
                    return;
                }
                // The sum went positive: the unclamped value is stored and immediately overwritten
                // with 0.
                ps.WriteU32(c.V1 + 8, c.V0);
                ps.WriteU32(c.V1 + 8, 0);
                return;
            }
            // Zero and positive values subtract; 0 with A0 = 0x1000 gives -0x1000, which the clamp
            // below turns back into 0.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ps.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            ps.WriteU32(c.V1 + 8, c.V0);
            ps.WriteU32(c.V1 + 8, 0);
        }
        /// <summary>
        /// Same clamped pull toward zero as DecelerateX, applied to word +12 of the same record;
        /// e.g. -0x800 with A0 = 0x1000 ends at 0 rather than 0x800.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 - 15432);
            c.V0 = ps.ReadU32(c.V1 + 12);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    ps.WriteU32(c.V1 + 12, c.V0);
                    return;
                }
                ps.WriteU32(c.V1 + 12, c.V0);
                ps.WriteU32(c.V1 + 12, 0);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ps.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            ps.WriteU32(c.V1 + 12, c.V0);
            ps.WriteU32(c.V1 + 12, 0);
        }
        /// <summary>
        /// Writes A0 to word +8 of the record named by 0x80070000-15432, negated when that record's
        /// halfword +20 is exactly 1. A0 = 0x20000 with +20 = 1 stores 0xFFFE0000 (-0x20000); with
        /// +20 = 0 or 2 it stores 0x20000 unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = ps.ReadU32(c.A1 - 15432);
            c.V1 = ps.ReadU16(c.A1 + 20);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0 - c.A0;
            }
            ps.WriteU32(c.A1 + 8, c.A0);
        }
        /// <summary>
        /// A0 selects the action: 0 wipes the record at 0x80070000+0x3F98 unconditionally; 1 wipes
        /// it only while the halfword at 0x80070000+0x2F68 is nonzero and then zeroes that
        /// halfword, so repeating the call does nothing; any other value only opens and closes the
        /// frame. The selector lives in S0, which DestroyEntity preserves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // RA is saved on both arms so it is in the frame before any call is made.
            if (c.S0 != 0)
            {
                ps.WriteU32(c.SP + 20, c.RA);
                goto L_8015D450;
            }
            ps.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017AF08u;
            DestroyEntity_w0_052(c, m);
            L_8015D450:
            c.V0 = 1u;
            // After the selector-0 wipe S0 is still 0, so this test also ends that path.
            if (c.S0 != c.V0)
            {
                goto L_8015D494;
            }
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x2F68;
            c.V0 = ps.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                goto L_8015D494;
            }
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017AF3Cu;
            DestroyEntity_w0_052(c, m);
            // Cleared after the wipe: the halfword works as a one-shot latch for selector 1.
            ps.WriteU16(c.S0, 0);
            L_8015D494:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// A0 = record, A1 = mode. Calls the routine whose address is at 0x80040000-14384 with A0 =
        /// the flag at 0x80180000-21472, A1 = a buffer at SP+16 and A2 = the record's signed
        /// halfword +174, then copies from that buffer. Modes 0 and 1 copy seven fields and call a
        /// second routine on the record; mode 2 copies only +64; negative modes and modes above 2
        /// copy nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 88-byte frame: SP+16..SP+71 is the buffer the first call fills, with S0, S1 and RA
            // saved above it at SP+72, +76 and +80.
            c.SP = c.SP - 88;
            ps.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            c.A0 = 0x80180000u;
            c.A0 = ps.ReadU32(c.A0 - 21472);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14384);
            ps.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 80, c.RA);
            // +174 is read as a signed halfword, so 0xFFFF reaches the callee as -1.
            c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 0x8017AF88u;
            Dispatcher.Call(c, m, c.V0);
            // Signed test: negative modes skip every copy and go straight to the tail.
            if ((int)c.S1 < 0)
            {
                goto L_8015D700;
            }
            // Modes 0 and 1 fall into the full copy, mode 2 takes the one-field copy, 3 and above
            // go to the tail.
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                if (c.S1 != c.V0)
                {
                    goto L_8015D700;
                }
                goto L_8015D6E8;
            }
            // Full copy, buffer SP offset to record offset: 24→+64, 28→+66, 56→+60, byte 42→+73,
            // 54→+88, 58→+106, 64→+50.
            c.V0 = ps.ReadU16(c.SP + 24);
            ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 28);
            ps.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 56);
            ps.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.SP + 42);
            ps.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = ps.ReadU16(c.SP + 54);
            ps.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 58);
            ps.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 64);
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            // The second routine, address at 0x80040000-14332, is called with A0 = the record only
            // after the fields are in place, so it sees the new values.
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 0x8017B010u;
            Dispatcher.Call(c, m, c.V0);
            goto L_8015D700;
            // Mode 2 copies only SP+24 into +64.
            L_8015D6E8:
            c.V0 = ps.ReadU16(c.SP + 24);
            ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            L_8015D700:
            c.V1 = ps.ReadU16(c.S0 + 60);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 80);
            c.S1 = ps.ReadU32(c.SP + 76);
            c.S0 = ps.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }
        /// <summary>
        /// Per-frame handler for the attack record in A0, kept in S1; halfword +44 is its step.
        /// Before dispatching, it may force step 3 or launch step 4 from bits of the words at
        /// 0x80070000+12008 and +12076, keeps the record on the position of the record at
        /// 0x80070000+13272 outside step 4, and derives S2 from that record's +44/+46. Steps 0-4
        /// jump through a five-entry table at 0x80180000-21468; the shared tail refreshes display
        /// fields and, while the global at 0x80180000-21572 is set, runs down the spell lifetime
        /// and ends it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 32-byte frame for S0, S1, S2 and RA; S0 and S2 start at 0 and later become parts of
            // the +172 values.
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0;
            ps.WriteU32(c.SP + 24, c.S2);
            c.S2 = 0;
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            // Mask for the next test: 0x80 when the flag at 0x80180000-21472 is 0, and 0x20
            // otherwise.
            c.V1 = 0x80u;
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 28, c.RA);
            }
            else
            {
                ps.WriteU32(c.SP + 28, c.RA);
                c.V1 = 0x20u;
            }
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 12008);
            c.V0 = c.V1 & c.V0;
            // Bit clear with step 0, 1 or 2: +80 and +82 are zeroed and the step is forced to 3;
            // steps 3 and above are left alone. A0 = 4 is loaded on every path for the step-4
            // comparisons that follow.
            if (c.V0 != 0)
            {
                c.A0 = 4;
            }
            else
            {
                c.A0 = 4;
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 = (c.V0 < 3u) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    ps.WriteU16(c.S1 + 82, 0);
                    ps.WriteU16(c.S1 + 80, 0);
                    ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
            }
            c.V0 = ps.ReadU16(c.S1 + 44);
            // Outside step 4 the record copies words +0 and +4 and halfword +20 from the record at
            // 0x80070000+13272 (13276 is its +4, 13292 its +20), so it moves with that record.
            if (c.V0 == c.A0)
            {
                c.V1 = 0x10000u;
            }
            else
            {
                c.V1 = 0x10000u;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32(c.V0 + 13272);
                ps.WriteU32(c.S1, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32(c.V0 + 13276);
                ps.WriteU32(c.S1 + 4, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU16(c.V0 + 13292);
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            // Bit 0x10000 of the word at 0x80070000+12076 launches step 4, but only when the
            // record is not already in it, so the launch values are written once.
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 44);
                if (c.V0 == c.A0)
                {
                    c.V1 = 4u;
                }
                else
                {
                    c.V1 = 4u;
                    c.V0 = 0x80070000u;
                    // +36 takes the other record's +36 (13308) plus 2.
                    c.V0 = ps.ReadU16(c.V0 + 13308);
                    ps.WriteU16(c.S1 + 44, (ushort)c.V1);
                    c.V0 = c.V0 + 2;
                    ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU32(c.V0 + 12064);
                    // Bit 0 of the word at 0x80070000+12064 decides the speed: set copies the
                    // other record's +8 (13280), clear doubles it, e.g. 0x18000 becomes 0x30000.
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU32(c.V0 + 13280);
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    else
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU32(c.V0 + 13280);
                        c.V0 = c.V0 << 1;
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    // 0xFFFC0000 | 0x8000 = 0xFFFC8000, i.e. -0x38000 in +12. L_8017B3F4 adds +12
                    // to +4 and then 0x2800 to +12, so +12 turns non-negative on the 23rd frame
                    // (-0x38000 + 23*0x2800 = 0x1800).
                    c.V0 = 0xFFFC0000u;
                    c.V0 = c.V0 | 0x8000u;
                    ps.WriteU32(c.S1 + 12, c.V0);
                    // +124 = 0x80 is the lifetime that L_8017B3F4 counts down; +52 = 0x08000000
                    // and +86 = 0x3E complete the launch values.
                    c.V0 = 0x80u;
                    ps.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.V0 = 0x8000000u;
                    ps.WriteU32(c.S1 + 52, c.V0);
                    c.V0 = 0x3E;
                    ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                }
            }
            // S2 = 1 only when the other record's +44 (13316) is 2 and its +46 (13318) is not 2;
            // every other combination leaves 0. It is added to the +172 values written below.
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13316);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_800E144C;
            }
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13318);
            if (c.V0 == c.V1)
            {
                goto L_800E144C;
            }
            c.S2 = c.S2 + 1;
            // Gate for the block below: global at 0x80180000-21572 nonzero, no 0x7F00 bits in +48,
            // step 1 or 2, and byte +72 nonzero. The block clears +72, so it fires once each time
            // +72 is set.
            L_800E144C:
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21572);
            if (c.V0 == 0)
            {
                goto L_800E1820;
            }
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x7F00;
            if (c.V0 != 0)
            {
                goto L_800E1820;
            }
            c.V0 = ps.ReadU16(c.S1 + 44);
            // (step - 1) < 2 unsigned accepts only 1 and 2; step 0 wraps to 0xFFFFFFFF and fails.
            c.V0 = c.V0 - 1;
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_800E1820;
            }
            c.V0 = ps.ReadU8(c.S1 + 72);
            if (c.V0 != 0)
            {
                // First call: address from 0x80040000-14304, A0 = 0, A1 = 96.
                c.A0 = 0;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14304);
                c.A1 = 96;
                c.RA = 0x8017B22Cu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x2F76;
                // The halfword at 0x80070000+0x2F76 moves to 1 only if it is not 1 already, and
                // only on that change is 8 written to 0x80070000+12152.
                c.V1 = ps.ReadU16(c.A0);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 1;
                    goto L_800E1668;
                }
                c.V0 = 1;
                ps.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = 8;
                c.At = 0x80070000u;
                ps.WriteU16(c.At + 12152, (ushort)c.V0);
                L_800E1668:
                c.V0 = 0x80040000u;
                // Second call: address from 0x80040000-14280, A0 = 1; byte +72 is cleared
                // afterwards.
                c.V0 = ps.ReadU32(c.V0 - 14280);
                c.A0 = 1;
                c.RA = 0x8017B268u;
                Dispatcher.Call(c, m, c.V0);
                ps.WriteU8(c.S1 + 72, 0);
            }
            L_800E1820:
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_800E1B10;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 21468);
            uint gotoDispatch_2B1 = c.V0;
            switch (gotoDispatch_2B1)
            {
                case 0x8017B298u:
                    goto L_8017B298;
                case 0x8017B334u:
                    goto L_8017B334;
                case 0x8017B358u:
                    goto L_8017B358;
                case 0x8017B3D4u:
                    goto L_8017B3D4;
                case 0x8017B3F4u:
                    goto L_8017B3F4;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L_8017B298 selects the sprite bank and writes flag-dependent values (flag nonzero:
            // +84 = 0x8012, +22 = 0x128, +90 = 0x66; flag 0: 0x8010, 0x110, 0x64), then advances
            // the step and continues into L_8017B334 within the same call.
            L_8017B298:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 - 24512;
            c.RA = 0x8017B2A8u;
            SetSpriteBank1_w0_052(c, m);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF8012u;
            }
            else
            {
                c.V0 = 0xFFFF8012u;
                ps.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 0x66;
                goto L_800E19C8;
            }
            c.V0 = 0xFFFF8010u;
            ps.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 0x64;
            L_800E19C8:
            ps.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.A0 = c.S1;
            // +52 = 0x60000 and +36 = the other record's +36 minus 2; S0 = 1 is stored to
            // 0x80070000+12136, the halfword that L_8017B3D4 and L_8017B3F4 later reset to 0.
            c.V0 = 0x60000u;
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13308);
            c.S0 = 1;
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.At = 0x80070000u;
            ps.WriteU16(c.At + 12136, (ushort)c.S0);
            c.A1 = 0;
            c.RA = 0x8017B318u;
            // Mode 0 may set +64 (to 255 when +60 is 4). That value is saved, sign-extended, at
            // 0x80180000-13436 before +64 is forced to 1; the tail later copies the saved value
            // back into +64 while the spell global is set.
            SetWeaponProperties_w0_052(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 64);
            c.V0 = ps.ReadU16(c.S1 + 44);
            ps.WriteU16(c.S1 + 64, (ushort)c.S0);
            c.V0 = c.V0 + 1;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 13436, c.V1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            // L_8017B334: +172 = 10 + S2 on every frame; the step advances only after +82, read
            // signed, goes negative.
            L_8017B334:
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 82);
            c.V0 = c.S2 + 10;
            if ((int)c.V1 >= 0)
            {
                ps.WriteU8(c.S1 + 172, (byte)c.V0);
                goto L_800E1B0C;
            }
            ps.WriteU8(c.S1 + 172, (byte)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_800E1B0C;
            // L_8017B358: index = the other record's byte +172 (13444) minus 7. Values 7..26 use
            // the 20-entry table at 0x80180000-21444; smaller values wrap to large unsigned
            // numbers and, like 27 and up, go to L_8017B3BC.
            L_8017B358:
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU8(c.V0 + 13444);
            c.V1 = c.V0 - 7;
            c.V0 = (c.V1 < 20u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_8017B3BC;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 21444);
            uint gotoDispatch_2B9 = c.V0;
            switch (gotoDispatch_2B9)
            {
                case 0x8017B38Cu:
                    goto L_8017B38C;
                case 0x8017B390u:
                    goto L_8017B390;
                case 0x8017B394u:
                    goto L_8017B394;
                case 0x8017B398u:
                    goto L_8017B398;
                case 0x8017B39Cu:
                    goto L_8017B39C;
                case 0x8017B3A0u:
                    goto L_8017B3A0;
                case 0x8017B3A4u:
                    goto L_8017B3A4;
                case 0x8017B3A8u:
                    goto L_8017B3A8;
                case 0x8017B3BCu:
                    goto L_8017B3BC;
                case 0x8017B6A4u:
                    goto L_8017B6A4;
                case 0x8017BA60u:
                    goto L_8017BA60;
                case 0x8017BB20u:
                    goto L_8017BB20;
                case 0x8017BB94u:
                    goto L_8017BB94;
                case 0x8017BC84u:
                    goto L_8017BC84;
                case 0x8017BE30u:
                    goto L_8017BE30;
                case 0x8017BE9Cu:
                    goto L_8017BE9C;
                case 0x8017BEE0u:
                    goto L_8017BEE0;
                case 0x8017BEF8u:
                    goto L_8017BEF8;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Fall-through ladder: each label passed adds 1 to S0 (0 on entry) and L_8017B3A8 adds
            // 2 more, so entering at L_8017B38C yields 9, at L_8017B398 yields 6 and at L_8017B3A8
            // yields 2.
            L_8017B38C:
            c.S0 = c.S0 + 1;
            L_8017B390:
            c.S0 = c.S0 + 1;
            L_8017B394:
            c.S0 = c.S0 + 1;
            L_8017B398:
            c.S0 = c.S0 + 1;
            L_8017B39C:
            c.S0 = c.S0 + 1;
            L_8017B3A0:
            c.S0 = c.S0 + 1;
            L_8017B3A4:
            c.S0 = c.S0 + 1;
            L_8017B3A8:
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13352);
            c.S0 = c.S0 + 2;
            ps.WriteU16(c.S1 + 80, (ushort)c.V0);
            goto L_8017B3C4;
            L_8017B3BC:
            ps.WriteU16(c.S1 + 80, 0);
            c.S0 = c.S0 + c.S2;
            L_8017B3C4:
            c.V0 = 2;
            ps.WriteU8(c.S1 + 172, (byte)c.S0);
            ps.WriteU16(c.S1 + 82, (ushort)c.V0);
            goto L_800E1B0C;
            L_8017B3D4:
            c.At = 0x80070000u;
            ps.WriteU16(c.At + 12136, 0);
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 82);
            c.V0 = c.S2 + 12;
            if ((int)c.V1 >= 0)
            {
                ps.WriteU8(c.S1 + 172, (byte)c.V0);
                goto L_800E1B0C;
            }
            ps.WriteU8(c.S1 + 172, (byte)c.V0);
            goto L_8017B48C;
            L_8017B3F4:
            ps.WriteU16(c.S1 + 60, 0);
            c.At = 0x80070000u;
            ps.WriteU16(c.At + 12136, 0);
            c.V0 = ps.ReadU8(c.S1 + 25);
            c.V1 = ps.ReadU32(c.S1 + 4);
            c.A0 = ps.ReadU32(c.S1 + 12);
            c.V0 = c.V0 | 4;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = c.V1 + c.A0;
            ps.WriteU32(c.S1 + 4, c.V1);
            c.V1 = ps.ReadU32(c.S1 + 12);
            c.A0 = ps.ReadU32(c.S1 + 8);
            c.V1 = c.V1 + 10240;
            ps.WriteU32(c.S1 + 12, c.V1);
            c.V1 = ps.ReadU16(c.S1 + 30);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S1, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 124);
            // +124 drops here and once more below. After this first drop a signed value under 16
            // sets bit 0x80 of byte +25. From 0x80 the record lasts 64 frames, and the bit is
            // first set on the 57th, when the first drop yields 15.
            c.V1 = c.V1 + 0x80;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S1 + 30, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S1 + 30, (ushort)c.V1);
                c.V0 = ps.ReadU8(c.S1 + 25);
                c.V0 = c.V0 | 0x80;
                ps.WriteU8(c.S1 + 25, (byte)c.V0);
            }
            c.V0 = ps.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // Zero after the second drop destroys the record.
            if (c.V0 != 0)
            {
                goto L_800E1B0C;
            }
            L_8017B48C:
            c.A0 = c.S1;
            c.RA = 0x8017B494u;
            DestroyEntity_w0_052(c, m);
            goto L_800E1E94;
            L_800E1B0C:
            c.V1 = ps.ReadU16(c.S1 + 44);
            L_800E1B10:
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 - 21700;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14312);
                c.A1 = 0x80180000u;
                c.A1 = c.A1 - 21628;
                c.RA = 0x8017B4CCu;
                Dispatcher.Call(c, m, c.V0);
            }
            // Copies the other record's byte +25 (13297) and halfwords +28 (13300) and +34 (13306)
            // into the same fields of this record.
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU8(c.V0 + 13297);
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13300);
            c.V1 = 0x80180000u;
            c.V1 = ps.ReadU32(c.V1 - 21572);
            ps.WriteU16(c.S1 + 28, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13306);
            // The rest runs only while the global at 0x80180000-21572 is set and +48 has no 0x7F00
            // bits.
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S1 + 34, (ushort)c.V0);
                goto L_800E1E94;
            }
            else
            {
                ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x7F00;
            if (c.V0 != 0)
            {
                goto L_800E1E94;
            }
            // Sets bit 0 of the word at 0x80090000+31736, and when the low four bits of the word
            // at 0x80040000-14140 are zero (values such as 0, 16 or 32) decrements the word at
            // 0x80090000+31664.
            c.V0 = 0x80090000u;
            c.V0 = c.V0 + 31736;
            c.V1 = ps.ReadU32(c.V0);
            c.A0 = 0x80040000u;
            c.A0 = ps.ReadU32(c.A0 - 14140);
            c.V1 = c.V1 | 1u;
            c.A0 = c.A0 & 15;
            if (c.A0 != 0)
            {
                ps.WriteU32(c.V0, c.V1);
                goto L_800E1CD0;
            }
            else
            {
                ps.WriteU32(c.V0, c.V1);
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU32(c.V0 + 31664);
                c.V0 = c.V0 - 1;
                c.At = 0x80090000u;
                ps.WriteU32(c.At + 31664, c.V0);
            }
            L_800E1CD0:
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V1 = 0x80180000u;
            c.V1 = ps.ReadU16(c.V1 - 13436);
            c.V0 = c.V0 - 1;
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S1 + 64, (ushort)c.V1);
                goto L_800E1E94;
            }
            else
            {
                ps.WriteU16(c.S1 + 64, (ushort)c.V1);
            }
            // In steps 1 and 2, +60 |= 2 and the countdown at 0x80180000-21568 drops by one; from
            // the 0x1000 the shield code writes, that is 4096 frames. The spell ends when the
            // countdown hits zero or the word at 0x80090000+31664 is zero or negative; otherwise
            // the method returns.
            c.V0 = ps.ReadU16(c.S1 + 60);
            c.V1 = 0x80180000u;
            c.V1 = ps.ReadU32(c.V1 - 21568);
            c.V0 = c.V0 | 2u;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21568, c.V1);
            if (c.V1 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU32(c.V0 + 31664);
                if ((int)c.V0 > 0)
                {
                    goto L_800E1E94;
                }
            }
            // End of spell: clears the global so this block stops running, reloads properties in
            // mode 0, sets +64 = 1, and calls the routine at 0x80040000-14348 with A0 = record, A1
            // = ((flag+1) << 14) | 0x3A and A2 = 0; flag 0 gives 0x403A and flag 1 gives 0x803A.
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21572, 0);
            c.A1 = 0;
            c.RA = 0x8017B5B8u;
            SetWeaponProperties_w0_052(c, m);
            c.A0 = c.S1;
            c.V0 = 1u;
            c.A1 = 0x80180000u;
            c.A1 = ps.ReadU32(c.A1 - 21472);
            c.A2 = 0;
            ps.WriteU16(c.A0 + 64, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14348);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 | 0x3A;
            c.RA = 0x8017B5E8u;
            Dispatcher.Call(c, m, c.V0);
            // Restores the four registers saved in the 32-byte frame.
            L_800E1E94:
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            // The labels from here to the end of this method carry the same step code as
            // EntityWeaponShieldSpell, address the record through S2, end with the 88-byte
            // restore, and are reached from the L_8017B358 table. This block asks the routine at
            // 0x80040000-14408 for a chain with A0 = 4, A1 = 23 and keeps the 16-bit sign-extended
            // reply at +100, treating -1 as failure.
            L_8017B6A4:
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 0x17;
            c.RA = 0x8017B6BCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S2 + 100, c.V0);
                goto L_800E5988;
            }
            ps.WriteU32(c.S2 + 100, c.V0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 - 24512;
            c.RA = 0x8017B6E0u;
            SetSpriteBank1_w0_052(c, m);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF8012u;
            }
            else
            {
                c.V0 = 0xFFFF8012u;
                ps.WriteU16(c.S2 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                ps.WriteU16(c.S2 + 22, (ushort)c.V0);
                c.V0 = 0x129;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                c.V0 = 0x66;
                ps.WriteU16(c.S2 + 90, (ushort)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S2 + 124, (byte)0);
                ps.WriteU8(c.S2 + 125, (byte)c.V0);
                goto L_800E43D4;
            }
            c.V0 = 0xFFFF8010u;
            ps.WriteU16(c.S2 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            ps.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = 0x111;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x64;
            ps.WriteU16(c.S2 + 90, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S2 + 124, (byte)c.V0);
            ps.WriteU8(c.S2 + 125, (byte)0);
            L_800E43D4:
            c.V0 = 0x4810000u;
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            ps.WriteU32(c.S2 + 52, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 6);
            c.V1 = ps.ReadU32(c.S2 + 100);
            // Chain address = 0x80080000+28652 + index*52, computed as ((i*2+i)*4+i)*4; index 3
            // lands 156 bytes in.
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13308);
            c.S1 = c.V0 + c.A0;
            c.V1 = c.V1 - 2;
            ps.WriteU16(c.S2 + 36, (ushort)c.V1);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13292);
            c.V0 = 0x3E;
            ps.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S2 + 25, (byte)c.V0);
            c.V0 = 0x19F;
            ps.WriteU16(c.S2 + 28, 0);
            ps.WriteU16(c.S2 + 26, 0);
            ps.WriteU16(c.S2 + 20, (ushort)c.V1);
            ps.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 0x19;
            c.V1 = 0x80;
            ps.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 0xCF;
            ps.WriteU8(c.S1 + 36, (byte)c.V1);
            ps.WriteU8(c.S1 + 12, (byte)c.V1);
            ps.WriteU8(c.S1 + 48, (byte)c.V0);
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            // With byte +124 = 0x80 the first record's paired bytes span 0x80..0xCF in both
            // directions: 12/36 get 0x80, 24/48 get 0xCF, 13/25 get 0x80 and 37/49 get 0x80+0x4F =
            // 0xCF.
            c.V0 = ps.ReadU8(c.S2 + 124);
            c.S0 = 0x80180000u;
            c.S0 = c.S0 - 21564;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 124);
            c.S3 = 0;
            c.V0 = c.V0 + 0x4F;
            ps.WriteU8(c.S1 + 49, (byte)c.V0);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            ps.WriteU16(c.S2 + 130, 0);
            ps.WriteU8(c.S1 + 42, (byte)c.V1);
            ps.WriteU8(c.S1 + 41, (byte)c.V1);
            ps.WriteU8(c.S1 + 40, (byte)c.V1);
            ps.WriteU8(c.S1 + 30, (byte)c.V1);
            ps.WriteU8(c.S1 + 29, (byte)c.V1);
            ps.WriteU8(c.S1 + 28, (byte)c.V1);
            ps.WriteU8(c.S1 + 18, (byte)c.V1);
            ps.WriteU8(c.S1 + 17, (byte)c.V1);
            ps.WriteU8(c.S1 + 16, (byte)c.V1);
            ps.WriteU8(c.S1 + 6, (byte)c.V1);
            ps.WriteU8(c.S1 + 5, (byte)c.V1);
            ps.WriteU8(c.S1 + 4, (byte)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.V1 = 0x75;
            ps.WriteU16(c.S1 + 50, (ushort)c.V1);
            c.V0 = c.V0 - 4;
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            // Eleven passes over records 2-12; with +134 = 0x111 their +14 values run
            // 0x111..0x11B.
            L_800E46C0:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 36, (byte)c.V0);
            ps.WriteU8(c.S1 + 12, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 48, (byte)c.V0);
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            ps.WriteU8(c.S1 + 49, (byte)c.V0);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 13);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 25);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 37);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU8(c.S1 + 49);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            c.A0 = ps.ReadU8(c.S2 + 125);
            c.V0 = 0x19;
            ps.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            ps.WriteU8(c.S1 + 49, (byte)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.S0 = c.S0 + 1;
            c.V0 = c.V0 + c.S3;
            ps.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.S3 = c.S3 + 1;
            ps.WriteU16(c.S1 + 50, 0);
            c.V0 = c.V0 - 4;
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.RA = 0x8017B910u;
            // (rand() & 0xF) + 1 gives 1..16, so no record starts its countdown at 0.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E4810;
            }
            c.A0 = 0x2E8B0000u;
            goto L_800E46C0;
            L_800E4810:
            c.A0 = 0x2E8B0000u;
            c.S3 = 0;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 - 21520;
            c.T0 = c.A2 + 1;
            c.A3 = c.A2 + 2;
            L_800E4830:
            Interrupts.Poll(c, m);
            c.A0 = c.A0 | 0xA2E9;
            c.V1 = c.S3 << 2;
            c.V0 = c.V1 + c.A2;
            c.A1 = c.S3 + 1;
            c.V0 = ps.ReadU8(c.V0);
            // Multiply-high trace for A1 = 11: 11*0x2E8BA2E9 = 0x200000003, HI = 2, >>1 = 1, so
            // the quotient is 1 and the remainder 11 - 11*1 = 0; A1 = 1..10 give quotient 0 and
            // remainder A1, so record 23 pairs entry 10 with entry 0.
            long gotoDispatch_2B2 = (long)(int)c.A1 * (long)(int)c.A0;
            c.LO = (uint)gotoDispatch_2B2;
            c.HI = (uint)(gotoDispatch_2B2 >> 32);
            ps.WriteU8(c.S1 + 28, (byte)c.V0);
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = c.V1 + c.T0;
            c.V0 = ps.ReadU8(c.V0);
            c.V1 = c.V1 + c.A3;
            ps.WriteU8(c.S1 + 29, (byte)c.V0);
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            c.V0 = ps.ReadU8(c.V1);
            ps.WriteU8(c.S1 + 30, (byte)c.V0);
            ps.WriteU8(c.S1 + 6, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.A1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.A2;
            c.V1 = ps.ReadU8(c.V1);
            c.S3 = c.A1;
            ps.WriteU8(c.S1 + 40, (byte)c.V1);
            ps.WriteU8(c.S1 + 16, (byte)c.V1);
            c.V1 = c.V0 + c.T0;
            c.V1 = ps.ReadU8(c.V1);
            c.V0 = c.V0 + c.A3;
            ps.WriteU8(c.S1 + 41, (byte)c.V1);
            ps.WriteU8(c.S1 + 17, (byte)c.V1);
            c.V1 = ps.ReadU8(c.V0);
            c.V0 = 8;
            ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            ps.WriteU8(c.S1 + 42, (byte)c.V1);
            ps.WriteU8(c.S1 + 18, (byte)c.V1);
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E4A78;
            }
            c.A0 = 0x2E8B0000u;
            goto L_800E4830;
            L_800E4A78:
            c.A0 = 0x2E8B0000u;
            // Seeds the orbit: +144 = 120, +134 = 0x40 (from here on the per-frame angle step),
            // +146 = +148 = 0, +152 = 0x100; 0xFFFE0000 in A0 is -0x20000.
            c.A0 = 0xFFFE0000u;
            c.V0 = 0x78;
            ps.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = 0x40;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x100;
            ps.WriteU16(c.S2 + 146, 0);
            ps.WriteU16(c.S2 + 148, 0);
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            c.RA = 0x8017BA28u;
            Dispatcher.Call(c, m, 0x8017AEBCu);
            c.A0 = 1;
            ps.WriteU32(c.S2 + 12, 0);
            c.RA = 0x8017BA34u;
            Dispatcher.Call(c, m, 0x8017AEE4u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x641;
            c.RA = 0x8017BA48u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 29728, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto L_800E53B0;
            // Rise: +26 climbs 12 per frame and +130 = +26*40/256, e.g. 120 gives 18. From 0, the
            // 22nd frame reads 264, which pins +26 and +28 to 256, +130 to 40 and sets +128 to 64.
            L_8017BA60:
            c.A0 = 0x1000;
            c.RA = 0x8017BA68u;
            DecelerateX_w0_052(c, m);
            c.V0 = ps.ReadU32(c.S2 + 12);
            c.V1 = ps.ReadU16(c.S2 + 26);
            c.A0 = ps.ReadU32(c.S2 + 8);
            c.V0 = c.V0 - 10240;
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = ps.ReadU32(c.S2);
            c.V1 = c.V1 + 12;
            ps.WriteU16(c.S2 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)ps.ReadU16(c.S2 + 26);
            ps.WriteU16(c.S2 + 28, (ushort)c.V1);
            c.V1 = ps.ReadU32(c.S2 + 4);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S2, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = ps.ReadU32(c.S2 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0)
            {
                ps.WriteU32(c.S2 + 4, c.V1);
            }
            else
            {
                ps.WriteU32(c.S2 + 4, c.V1);
                c.A1 = c.A1 + 0xFF;
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
                c.V0 = 0x28;
                ps.WriteU16(c.S2 + 130, (ushort)c.V0);
                c.V0 = 0x100;
                ps.WriteU16(c.S2 + 26, (ushort)c.V0);
                ps.WriteU16(c.S2 + 28, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 44);
                c.V1 = 0x40;
                ps.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.A0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 144);
            ps.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = c.V1 - 3;
            ps.WriteU16(c.S2 + 144, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            goto L_8017BEF8;
            // Spin-down: +134 loses 1 per frame while positive; from 0x40 it reaches 0 on the 64th
            // frame, the same frame +128 runs out.
            L_8017BB20:
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0x10;
            }
            else
            {
                c.V0 = 0x10;
                ps.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 0x668;
                c.RA = 0x8017BB54u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 134);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = ps.ReadU16(c.S2 + 134);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            goto L_8017BEF8;
            // Shrink: +26 falls 16 per frame to a floor of 0 (256 to 0 in 16 frames, matching the
            // 0x10 loaded into +128), and +152 falls 2 per frame to a floor of 0x80.
            L_8017BB94:
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                c.S1 = c.V0 + c.A0;
                goto L_800E4C54;
            }
            c.S1 = c.V0 + c.A0;
            c.V0 = 0x1FC;
            goto L_800E4C20;
            L_800E4C54:
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 2;
            L_800E4C20:
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V0 = c.V0 - 16;
            ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0)
            {
                ps.WriteU16(c.S2 + 26, 0);
            }
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V1 = ps.ReadU16(c.S2 + 148);
            ps.WriteU16(c.S2 + 28, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 152);
            c.V1 = c.V1 - 2;
            ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x80;
            }
            else
            {
                c.V0 = 0x80;
                ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 3;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 144);
            ps.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                ps.WriteU16(c.S2 + 144, (ushort)c.V0);
                goto L_8017BEF8;
            }
            ps.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 86, 0);
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto L_800E53AC;
            // Expand: +26 rises 16 per frame to 0x100; +136 = +26*36/256 and +138 = +26*28/256, so
            // 0x100 gives 36 and 28. The first record's bytes fade from 0x80 by 4 and stop at 8
            // after 30 frames.
            L_8017BC84:
            c.V1 = ps.ReadU16(c.S2 + 148);
            c.V0 = ps.ReadU16(c.S2 + 152);
            c.V1 = c.V1 - 2;
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 148, (ushort)c.V1);
                c.V0 = 0x80;
                ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S2 + 130);
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 16;
            ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
                c.V0 = 0x100;
                ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            }
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 26);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            ps.WriteU16(c.S2 + 136, (ushort)c.V0);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = (uint)((int)c.V0 >> 8);
            ps.WriteU16(c.S2 + 138, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 42);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 42, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 42);
            ps.WriteU8(c.S1 + 41, (byte)c.V0);
            ps.WriteU8(c.S1 + 40, (byte)c.V0);
            ps.WriteU8(c.S1 + 30, (byte)c.V0);
            ps.WriteU8(c.S1 + 29, (byte)c.V0);
            ps.WriteU8(c.S1 + 28, (byte)c.V0);
            ps.WriteU8(c.S1 + 18, (byte)c.V0);
            ps.WriteU8(c.S1 + 17, (byte)c.V0);
            ps.WriteU8(c.S1 + 16, (byte)c.V0);
            ps.WriteU8(c.S1 + 6, (byte)c.V0);
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.A0 = ps.ReadU16(c.S2 + 134);
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.A0 = c.A0 + 4;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            ps.WriteU16(c.S2 + 134, (ushort)c.A0);
            if (c.V1 != 0)
            {
                ps.WriteU16(c.S2 + 146, (ushort)c.V0);
                goto L_8017BEF8;
            }
            // +128 exhausted: phase 5 for records 2-12, then the step is set to 6.
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            c.S3 = 0;
            c.V1 = 5;
            c.S3 = c.S3 + 1;
            L_800E5098:
            Interrupts.Poll(c, m);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            ps.WriteU8(c.S1 + 5, (byte)c.V1);
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E50D4;
            }
            c.S3 = c.S3 + 1;
            goto L_800E5098;
            L_800E50D4:
            c.S3 = c.S3 + 1;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x636;
            c.RA = 0x8017BE24u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 6;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017BEF8;
            // +150 rises 12 per call; from 0 the threshold of 225 is first seen on the 20th call,
            // when it reads 228.
            L_8017BE30:
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 150);
            c.V0 = ((int)c.V0 < 0xE1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.FP = 1;
                goto L_800E50CC;
            }
            c.FP = 1;
            c.FP = 2;
            c.A0 = c.S2;
            c.A1 = 0x1002C;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 0x8017BE7Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21572, c.V0);
            L_800E50CC:
            c.V0 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 + 12;
            ps.WriteU16(c.S2 + 150, (ushort)c.V0);
            goto L_8017BEF8;
            // After 0x20 fade frames the spell global is set and its countdown loaded with 0x1000.
            L_8017BE9C:
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.FP = 2;
                goto L_8017BEF8;
            }
            c.FP = 2;
            c.V0 = 1u;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21572, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x1000;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21568, c.V1);
            L_800E53AC:
            c.V0 = c.V0 + 1;
            L_800E53B0:
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017BEF8;
            L_8017BEE0:
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 29728, 0);
            L_800E5988:
            c.A0 = c.S2;
            c.RA = 0x8017BEF0u;
            DestroyEntity_w0_052(c, m);
            goto L_800E62C0;
            // Square around (+2, +6) with half-size +130: r = 40 at (128, 100) spans x 88..167 and
            // y 60..139.
            L_8017BEF8:
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.S5 = ps.ReadU16(c.S2 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.S4 = ps.ReadU16(c.S2 + 6);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 | 8;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 & 0xFFF7u;
                }
                ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S5 - c.V0;
            ps.WriteU16(c.S1 + 32, (ushort)c.V0);
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S5 + c.V0;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S4 - c.V0;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            // S7 = +144 * +152 / 256 rounded toward zero: with 120 and 0x100 that is 120, with 120
            // and 0x80 it is 60.
            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 144);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 152);
            long gotoDispatch_2B4 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B4;
            c.HI = (uint)(gotoDispatch_2B4 >> 32);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13274);
            c.S1 = ps.ReadU32(c.S1);
            c.V1 = c.V1 - c.S6;
            c.S5 = c.V1;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - c.S7;
            c.S4 = c.V0;
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S6 = c.A0;
            }
            else
            {
                c.S6 = c.A0;
                c.V0 = c.V0 + 0xFF;
            }
            c.S7 = c.V0 >> 8;
            c.S3 = 0;
            L_800E5B58:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.S1 + 5);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_800E5B70;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 0x2E8B0000u;
                    goto L_800E5B78;
                }
                c.V0 = 0x2E8B0000u;
                goto L_800E5F40;
            }
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                goto L_800E5F40;
            }
            goto L_800E5E54;
            L_800E5B78:
            c.V0 = c.V0 | 0xA2E9;
            // Angle = +146 + S3*4096/11: S3 = 1 adds 372, S3 = 6 adds 2234.
            c.V1 = c.S3 << 12;
            long gotoDispatch_2B3 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B3;
            c.HI = (uint)(gotoDispatch_2B3 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.S0 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017C080u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long gotoDispatch_2B5 = (long)(int)c.S6 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B5;
            c.HI = (uint)(gotoDispatch_2B5 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S0 = c.S5 + c.V0;
            c.RA = 0x8017C09Cu;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S7 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long gotoDispatch_2B6 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)gotoDispatch_2B6;
            c.HI = (uint)(gotoDispatch_2B6 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.A1 = c.S4 - c.V0;
            c.V0 = 6;
            // With +148 = 256, record 6 gets half-sizes 12 by 12 and the others 12 wide by 16
            // high.
            if (c.S3 == c.V0)
            {
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 8;
                }
                else
                {
                    c.A0 = c.V0 >> 8;
                    c.V0 = c.V0 + 0xFF;
                    c.A0 = c.V0 >> 8;
                }
            }
            else
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 148);
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 4;
                }
                else
                {
                    c.A0 = c.V0 >> 4;
                    c.V0 = c.V0 + 0xF;
                    c.A0 = c.V0 >> 4;
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.S0 - c.V0;
            c.V0 = c.S0 + c.V0;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = c.A1 - c.A0;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = c.A1 + c.A0;
            ps.WriteU16(c.S1 + 32, (ushort)c.V1);
            ps.WriteU16(c.S1 + 8, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 38);
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            // Three halfword arrays at 0x80180000-13432 (x), -13408 (y) and -13384 (+38), 2 bytes
            // per record, feed the second pass.
            c.V0 = c.S3 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13432, (ushort)c.S0);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13408, (ushort)c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13384, (ushort)c.V1);
            goto L_800E5F40;
            // A countdown byte of 0 at entry wraps to 255 after the decrement, giving 255 more
            // frames before phase 2.
            L_800E5B70:
            c.V0 = ps.ReadU8(c.S1 + 4);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_800E5F40;
            }
            c.V0 = ps.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            goto L_800E5F40;
            // Collapse trace: left 100 and right 112 become 101 and 111; at width 2 left jumps
            // onto right; top and bottom move 12 apart each way per frame.
            L_800E5E54:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 20);
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 8);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A1 = c.V1;
                goto L_800E5EC0;
            }
            c.A1 = c.V1;
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = c.A1 + 1;
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V1);
            goto L_800E5EA0;
            L_800E5EC0:
            ps.WriteU16(c.S1 + 8, (ushort)c.A0);
            L_800E5EA0:
            c.V1 = ps.ReadU16(c.S1 + 34);
            c.V0 = ps.ReadU16(c.S1 + 10);
            c.V1 = c.V1 + 12;
            ps.WriteU16(c.S1 + 34, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 8);
            c.V0 = c.V0 - 12;
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.A1 = ps.ReadU16(c.S1 + 10);
            c.A2 = ps.ReadU16(c.S1 + 34);
            c.V0 = ps.ReadU16(c.S1 + 20);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 10);
            ps.WriteU16(c.S1 + 32, (ushort)c.V1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 22, (ushort)c.A1);
            if ((int)c.A0 < 0)
            {
                goto L_800E5F04;
            }
            ps.WriteU16(c.S1 + 46, (ushort)c.A2);
            goto L_800E5F40;
            L_800E5F04:
            ps.WriteU16(c.S1 + 46, (ushort)c.A2);
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 34);
            c.V0 = ((int)c.V0 < 0xF1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = ps.ReadU8(c.S1 + 5);
                c.V0 = ps.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 8;
                ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                ps.WriteU8(c.S1 + 5, (byte)c.V1);
            }
            L_800E5F40:
            c.S1 = ps.ReadU32(c.S1);
            c.S3 = c.S3 + 1;
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_800E5B58;
            }
            // FP = 0 ends the method after the orbit pass.
            if (c.FP == 0)
            {
                c.S3 = 0;
                goto L_800E62C0;
            }
            c.S3 = 0;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 - 13408;
            c.T0 = c.A1;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 - 13432;
            c.A2 = c.A3;
            // FP = 2: each of records 13-23 loses 4 from every triple byte still at 9 or more;
            // 0x80 stops at 8 after 30 frames.
            L_800E5F90:
            Interrupts.Poll(c, m);
            c.V0 = 2u;
            if (c.FP != c.V0)
            {
                c.V0 = 0x2E8B0000u;
                goto L_800E6274;
            }
            c.V0 = 0x2E8B0000u;
            c.V0 = ps.ReadU8(c.S1 + 4);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 4);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 4, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 16);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 16);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 16, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 28);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 28);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 28, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 40);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 40);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 40, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 6);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 6);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 6, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 18);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 18);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 18, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 30);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 30);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 30, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 42);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 42, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 5);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 5);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 5, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 17);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 17);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 17, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 29);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 29);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 29, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 41);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_800E6268;
            }
            c.V0 = ps.ReadU8(c.S1 + 41);
            c.V0 = c.V0 + 0xFC;
            ps.WriteU8(c.S1 + 41, (byte)c.V0);
            goto L_800E6268;
            // FP = 1: record S3 spans from saved point S3 to point (S3+1) mod 11 with half-height
            // +150; with +150 = 24 a point at y 100 gives 76..124.
            L_800E6274:
            c.V0 = c.V0 | 0xA2E9;
            c.A0 = c.S3 + 1;
            long gotoDispatch_2B7 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B7;
            c.HI = (uint)(gotoDispatch_2B7 >> 32);
            c.V0 = ps.ReadU16(c.A2);
            ps.WriteU16(c.S1 + 32, (ushort)c.V0);
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 1;
            c.V0 = c.A0 + c.A3;
            c.V0 = ps.ReadU16(c.V0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.A0 = c.A0 + c.T0;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.V0 = c.S3 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At - 13384);
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            // +50 = 0x31 on every record of the second pass, whether fading or stretching.
            L_800E6268:
            c.A1 = c.A1 + 2;
            c.S3 = c.S3 + 1;
            c.V0 = 0x31;
            ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E62BC;
            }
            c.A2 = c.A2 + 2;
            goto L_800E5F90;
            L_800E62BC:
            c.A2 = c.A2 + 2;
            // Restores S0-S7, FP and RA from the 88-byte layout.
            L_800E62C0:
            c.RA = ps.ReadU32(c.SP + 84);
            c.FP = ps.ReadU32(c.SP + 80);
            c.S7 = ps.ReadU32(c.SP + 76);
            c.S6 = ps.ReadU32(c.SP + 72);
            c.S5 = ps.ReadU32(c.SP + 68);
            c.S4 = ps.ReadU32(c.SP + 64);
            c.S3 = ps.ReadU32(c.SP + 60);
            c.S2 = ps.ReadU32(c.SP + 56);
            c.S1 = ps.ReadU32(c.SP + 52);
            c.S0 = ps.ReadU32(c.SP + 48);
            c.SP = c.SP + 88;
        }
        /// <summary>
        /// Empty: returns without touching registers or memory, like the other empty handlers in
        /// this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_052(CpuContext c, IMemory m)
        {
        }
        /// <summary>
        /// Returns 0x34 in V0 and touches nothing else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_052(CpuContext c, IMemory m)
        {
            c.V0 = 0x34;
        }
        /// <summary>
        /// Per-frame handler for the shield-spell record in A0, kept in S2. Steps below 9 jump
        /// through a table at 0x80180000-21364: setup allocates a 23-record chain and fills it,
        /// later steps rise, spin down, shrink, expand, collapse, stretch and fade the effect by
        /// adjusting +26, +130, +134, +144, +146, +148, +150 and +152. Every step that does not
        /// destroy ends at L_8017BEF8, which draws the first record as a square around the entity,
        /// records 2-12 around an ellipse and, when FP is set, records 13-23 between consecutive
        /// ellipse points. Two steps raise the global at 0x80180000-21572 and load the countdown
        /// that EntityWeaponAttack consumes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13292);
            // The 88-byte frame saves S0-S7, FP and RA at SP+48..SP+84; the drawing pass
            // overwrites all of them.
            c.SP = c.SP - 88;
            ps.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 72, c.S6);
            c.S6 = 28;
            ps.WriteU32(c.SP + 84, c.RA);
            ps.WriteU32(c.SP + 80, c.FP);
            ps.WriteU32(c.SP + 76, c.S7);
            ps.WriteU32(c.SP + 68, c.S5);
            ps.WriteU32(c.SP + 64, c.S4);
            ps.WriteU32(c.SP + 60, c.S3);
            ps.WriteU32(c.SP + 52, c.S1);
            // S6 = 28, or -28 (0xFFFFFFE4) when the halfword at 0x80070000+13292 is nonzero; S7 =
            // 48. The drawing pass subtracts them from the other record's position to get the
            // ellipse centre.
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 48, c.S0);
            }
            else
            {
                ps.WriteU32(c.SP + 48, c.S0);
                c.S6 = 0xFFFFFFE4u;
            }
            // FP selects the second drawing pass: 0 none, 1 stretch records 13-23 between ellipse
            // points, 2 fade them. Only L_8017BE30 and L_8017BE9C set it, so every other step
            // draws with 0.
            c.FP = 0;
            c.V1 = ps.ReadU16(c.S2 + 44);
            // Steps 9 and up skip straight to drawing; the halfword is read unsigned, so there is
            // no negative case.
            c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.S7 = 0x30;
                goto L_8017BEF8;
            }
            c.S7 = 0x30;
            c.V0 = c.V1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 21364);
            uint gotoDispatch_2B14 = c.V0;
            // A table entry matching none of the nine labels goes to Dispatcher.Call and this
            // method returns right after.
            switch (gotoDispatch_2B14)
            {
                case 0x8017B6A4u:
                    goto L_8017B6A4;
                case 0x8017BA60u:
                    goto L_8017BA60;
                case 0x8017BB20u:
                    goto L_8017BB20;
                case 0x8017BB94u:
                    goto L_8017BB94;
                case 0x8017BC84u:
                    goto L_8017BC84;
                case 0x8017BE30u:
                    goto L_8017BE30;
                case 0x8017BE9Cu:
                    goto L_8017BE9C;
                case 0x8017BEE0u:
                    goto L_8017BEE0;
                case 0x8017BEF8u:
                    goto L_8017BEF8;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup: requests a chain with A0 = 4, A1 = 23, matching the first record plus the two
            // sets of 11 filled below; -1 destroys the entity at once, before anything is drawn.
            L_8017B6A4:
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 0x17;
            c.RA = 0x8017B6BCu;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extension makes a 0xFFFF reply compare equal to -1.
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S2 + 100, c.V0);
                goto L_800E5988;
            }
            ps.WriteU32(c.S2 + 100, c.V0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 - 24512;
            c.RA = 0x8017B6E0u;
            SetSpriteBank1_w0_052(c, m);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            // The flag picks one of two layouts. +134 holds the base value for records 2-12's +14
            // until the end of setup repurposes it, and bytes +124/+125 (0x80 in one, 0 in the
            // other) offset the first record's and records 2-12's second byte pairs.
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF8012u;
            }
            else
            {
                c.V0 = 0xFFFF8012u;
                ps.WriteU16(c.S2 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                ps.WriteU16(c.S2 + 22, (ushort)c.V0);
                c.V0 = 0x129;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                c.V0 = 0x66;
                ps.WriteU16(c.S2 + 90, (ushort)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S2 + 124, (byte)0);
                ps.WriteU8(c.S2 + 125, (byte)c.V0);
                goto L_800E43D4;
            }
            c.V0 = 0xFFFF8010u;
            ps.WriteU16(c.S2 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            ps.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = 0x111;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x64;
            ps.WriteU16(c.S2 + 90, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S2 + 124, (byte)c.V0);
            ps.WriteU8(c.S2 + 125, (byte)0);
            // +52 = 0x04810000, +6 decreases by 8, +36 = the other record's +36 minus 2, +86 =
            // 0x3E, byte +25 = 3, +26 = +28 = 0, and +20 copies the other record's +20.
            L_800E43D4:
            c.V0 = 0x4810000u;
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            ps.WriteU32(c.S2 + 52, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 6);
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13308);
            // S1 = the first record; every record's word +0 holds the next record's address, which
            // is how every loop below advances.
            c.S1 = c.V0 + c.A0;
            c.V1 = c.V1 - 2;
            ps.WriteU16(c.S2 + 36, (ushort)c.V1);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13292);
            c.V0 = 0x3E;
            ps.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S2 + 25, (byte)c.V0);
            c.V0 = 0x19F;
            ps.WriteU16(c.S2 + 28, 0);
            ps.WriteU16(c.S2 + 26, 0);
            ps.WriteU16(c.S2 + 20, (ushort)c.V1);
            // First record: +14 = 0x19F, +26 = 0x19, +50 = 0x75, +38 = +36 - 4, and all four byte
            // triples (4-6, 16-18, 28-30, 40-42) = 0x80.
            ps.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 0x19;
            c.V1 = 0x80;
            ps.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 0xCF;
            ps.WriteU8(c.S1 + 36, (byte)c.V1);
            ps.WriteU8(c.S1 + 12, (byte)c.V1);
            ps.WriteU8(c.S1 + 48, (byte)c.V0);
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 124);
            c.S0 = 0x80180000u;
            c.S0 = c.S0 - 21564;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 124);
            c.S3 = 0;
            c.V0 = c.V0 + 0x4F;
            ps.WriteU8(c.S1 + 49, (byte)c.V0);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            // +130 = 0, so the square starts at zero size.
            ps.WriteU16(c.S2 + 130, 0);
            ps.WriteU8(c.S1 + 42, (byte)c.V1);
            ps.WriteU8(c.S1 + 41, (byte)c.V1);
            ps.WriteU8(c.S1 + 40, (byte)c.V1);
            ps.WriteU8(c.S1 + 30, (byte)c.V1);
            ps.WriteU8(c.S1 + 29, (byte)c.V1);
            ps.WriteU8(c.S1 + 28, (byte)c.V1);
            ps.WriteU8(c.S1 + 18, (byte)c.V1);
            ps.WriteU8(c.S1 + 17, (byte)c.V1);
            ps.WriteU8(c.S1 + 16, (byte)c.V1);
            ps.WriteU8(c.S1 + 6, (byte)c.V1);
            ps.WriteU8(c.S1 + 5, (byte)c.V1);
            ps.WriteU8(c.S1 + 4, (byte)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.V1 = 0x75;
            ps.WriteU16(c.S1 + 50, (ushort)c.V1);
            c.V0 = c.V0 - 4;
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            // Records 2-12: four table bytes per record from 0x80180000-21564, the first to 12 and
            // 36, the second to 13 and 25, the third to 24 and 48, the fourth to 37 and 49; S0's
            // last increment comes later in the pass.
            L_800E46C0:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 36, (byte)c.V0);
            ps.WriteU8(c.S1 + 12, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            ps.WriteU8(c.S1 + 48, (byte)c.V0);
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0);
            ps.WriteU8(c.S1 + 49, (byte)c.V0);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            // Byte +125 is added to 13, 25, 37 and 49 in 8 bits, so 0x80 plus a table byte of 0x80
            // or more wraps around.
            c.V0 = ps.ReadU8(c.S1 + 13);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 25);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 37);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU8(c.S1 + 49);
            ps.WriteU8(c.S1 + 37, (byte)c.V0);
            c.A0 = ps.ReadU8(c.S2 + 125);
            c.V0 = 0x19;
            ps.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            ps.WriteU8(c.S1 + 49, (byte)c.V1);
            // +14 = +134 + S3 numbers the records consecutively; +50 = 0 and +38 = +36 - 4.
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.S0 = c.S0 + 1;
            c.V0 = c.V0 + c.S3;
            ps.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.S3 = c.S3 + 1;
            ps.WriteU16(c.S1 + 50, 0);
            c.V0 = c.V0 - 4;
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.RA = 0x8017B910u;
            // rand() supplies the countdown byte +4 that phase 1 uses.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E4810;
            }
            c.A0 = 0x2E8B0000u;
            goto L_800E46C0;
            // Second set, records 13-23: A2 points at a table of 4-byte entries at
            // 0x80180000-21520, T0 and A3 at the second and third bytes of its first entry.
            L_800E4810:
            c.A0 = 0x2E8B0000u;
            c.S3 = 0;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 - 21520;
            c.T0 = c.A2 + 1;
            c.A3 = c.A2 + 2;
            L_800E4830:
            Interrupts.Poll(c, m);
            c.A0 = c.A0 | 0xA2E9;
            c.V1 = c.S3 << 2;
            c.V0 = c.V1 + c.A2;
            c.A1 = c.S3 + 1;
            c.V0 = ps.ReadU8(c.V0);
            // Only the remainder of A1 / 11 is used, as the index of the neighbouring entry.
            long gotoDispatch_2B15 = (long)(int)c.A1 * (long)(int)c.A0;
            c.LO = (uint)gotoDispatch_2B15;
            c.HI = (uint)(gotoDispatch_2B15 >> 32);
            ps.WriteU8(c.S1 + 28, (byte)c.V0);
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = c.V1 + c.T0;
            c.V0 = ps.ReadU8(c.V0);
            c.V1 = c.V1 + c.A3;
            ps.WriteU8(c.S1 + 29, (byte)c.V0);
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            c.V0 = ps.ReadU8(c.V1);
            ps.WriteU8(c.S1 + 30, (byte)c.V0);
            ps.WriteU8(c.S1 + 6, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.A1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.A2;
            c.V1 = ps.ReadU8(c.V1);
            c.S3 = c.A1;
            ps.WriteU8(c.S1 + 40, (byte)c.V1);
            ps.WriteU8(c.S1 + 16, (byte)c.V1);
            c.V1 = c.V0 + c.T0;
            c.V1 = ps.ReadU8(c.V1);
            c.V0 = c.V0 + c.A3;
            ps.WriteU8(c.S1 + 41, (byte)c.V1);
            ps.WriteU8(c.S1 + 17, (byte)c.V1);
            c.V1 = ps.ReadU8(c.V0);
            // +50 = 8 and byte +7 = 3 for every record of this set.
            c.V0 = 8;
            ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            ps.WriteU8(c.S1 + 42, (byte)c.V1);
            ps.WriteU8(c.S1 + 18, (byte)c.V1);
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E4A78;
            }
            c.A0 = 0x2E8B0000u;
            goto L_800E4830;
            // End of setup: +134 changes role from a base value to the angle step 0x40 added to
            // +146 each frame.
            L_800E4A78:
            c.A0 = 0x2E8B0000u;
            c.A0 = 0xFFFE0000u;
            c.V0 = 0x78;
            ps.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = 0x40;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x100;
            ps.WriteU16(c.S2 + 146, 0);
            ps.WriteU16(c.S2 + 148, 0);
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            // Calls the fixed addresses 0x8017AEBC (A0 = -0x20000) and 0x8017AEE4 (A0 = 1, after
            // +12 = 0), then the routine at 0x80040000-14372 with A0 = 0x641.
            c.RA = 0x8017BA28u;
            Dispatcher.Call(c, m, 0x8017AEBCu);
            c.A0 = 1;
            ps.WriteU32(c.S2 + 12, 0);
            c.RA = 0x8017BA34u;
            Dispatcher.Call(c, m, 0x8017AEE4u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x641;
            c.RA = 0x8017BA48u;
            Dispatcher.Call(c, m, c.V0);
            // The word at 0x80090000+29728 is 1 while the spell runs; L_8017BEE0 clears it.
            c.V0 = 1;
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 29728, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto L_800E53B0;
            // DecelerateX works through the pointer at 0x80070000-15432, not through S2; S2's own
            // +0/+4 advance by +8/+12 and +12 drops by 0x2800 per frame.
            L_8017BA60:
            c.A0 = 0x1000;
            c.RA = 0x8017BA68u;
            DecelerateX_w0_052(c, m);
            c.V0 = ps.ReadU32(c.S2 + 12);
            c.V1 = ps.ReadU16(c.S2 + 26);
            c.A0 = ps.ReadU32(c.S2 + 8);
            c.V0 = c.V0 - 10240;
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = ps.ReadU32(c.S2);
            c.V1 = c.V1 + 12;
            ps.WriteU16(c.S2 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)ps.ReadU16(c.S2 + 26);
            ps.WriteU16(c.S2 + 28, (ushort)c.V1);
            c.V1 = ps.ReadU32(c.S2 + 4);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S2, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = ps.ReadU32(c.S2 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0)
            {
                ps.WriteU32(c.S2 + 4, c.V1);
            }
            else
            {
                ps.WriteU32(c.S2 + 4, c.V1);
                c.A1 = c.A1 + 0xFF;
            }
            // Adding 0xFF before >> 8 rounds a negative product toward zero, e.g. -300 becomes -1
            // instead of -2.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
                c.V0 = 0x28;
                ps.WriteU16(c.S2 + 130, (ushort)c.V0);
                c.V0 = 0x100;
                ps.WriteU16(c.S2 + 26, (ushort)c.V0);
                ps.WriteU16(c.S2 + 28, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 44);
                c.V1 = 0x40;
                ps.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            // Every rise frame copies +26 into +148, lowers +144 by 3 and adds +134 to the angle
            // +146.
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.A0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 144);
            ps.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = c.V1 - 3;
            ps.WriteU16(c.S2 + 144, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            goto L_8017BEF8;
            // Counts +128 down; at zero it reloads it with 0x10, calls the routine at
            // 0x80040000-14372 with A0 = 0x668 and advances the step.
            L_8017BB20:
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0x10;
            }
            else
            {
                c.V0 = 0x10;
                ps.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 0x668;
                c.RA = 0x8017BB54u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            // +134 is decremented only while positive, so it stops at 0 instead of reversing the
            // spin.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 134);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = ps.ReadU16(c.S2 + 134);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            goto L_8017BEF8;
            // Uses the first record again: its +38 alternates with bit 0 of +128.
            L_8017BB94:
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                c.S1 = c.V0 + c.A0;
                goto L_800E4C54;
            }
            c.S1 = c.V0 + c.A0;
            c.V0 = 0x1FC;
            goto L_800E4C20;
            L_800E4C54:
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 2;
            L_800E4C20:
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            // Any result that reads 0 or negative as a signed halfword is stored as 0.
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V0 = c.V0 - 16;
            ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0)
            {
                ps.WriteU16(c.S2 + 26, 0);
            }
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V1 = ps.ReadU16(c.S2 + 148);
            ps.WriteU16(c.S2 + 28, (ushort)c.V0);
            // +148 drops 2 per frame with no floor; +152 drops 2 per frame but is held at 0x80.
            c.V0 = ps.ReadU16(c.S2 + 152);
            c.V1 = c.V1 - 2;
            ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x80;
            }
            else
            {
                c.V0 = 0x80;
                ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            }
            // +134 grows 3 per frame and +144 loses 1; when +128 expires, +86 = 0, +128 = 0x20 and
            // the step advances.
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 3;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 144);
            ps.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                ps.WriteU16(c.S2 + 144, (ushort)c.V0);
                goto L_8017BEF8;
            }
            ps.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 86, 0);
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto L_800E53AC;
            // Expand: +148 and +152 keep falling (+152 held at 0x80), +130 grows by 8 and +26 by
            // 16 up to 0x100.
            L_8017BC84:
            c.V1 = ps.ReadU16(c.S2 + 148);
            c.V0 = ps.ReadU16(c.S2 + 152);
            c.V1 = c.V1 - 2;
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 148, (ushort)c.V1);
                c.V0 = 0x80;
                ps.WriteU16(c.S2 + 152, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.V1 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S2 + 130);
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 26);
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 16;
            ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S2 + 130, (ushort)c.V1);
                c.V0 = 0x100;
                ps.WriteU16(c.S2 + 26, (ushort)c.V0);
            }
            // +136 and +138 are derived from +26 with factors 36/256 and 28/256.
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 26);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            ps.WriteU16(c.S2 + 136, (ushort)c.V0);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = (uint)((int)c.V0 >> 8);
            ps.WriteU16(c.S2 + 138, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            // First record: byte +42 drops by 4 while 9 or more, then its value is copied into all
            // twelve triple bytes.
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 42);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 42, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 42);
            ps.WriteU8(c.S1 + 41, (byte)c.V0);
            ps.WriteU8(c.S1 + 40, (byte)c.V0);
            ps.WriteU8(c.S1 + 30, (byte)c.V0);
            ps.WriteU8(c.S1 + 29, (byte)c.V0);
            ps.WriteU8(c.S1 + 28, (byte)c.V0);
            ps.WriteU8(c.S1 + 18, (byte)c.V0);
            ps.WriteU8(c.S1 + 17, (byte)c.V0);
            ps.WriteU8(c.S1 + 16, (byte)c.V0);
            ps.WriteU8(c.S1 + 6, (byte)c.V0);
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            // +134 gained 1 earlier in this step and gains 4 here, and +146 is advanced after each
            // gain.
            c.A0 = ps.ReadU16(c.S2 + 134);
            c.V0 = ps.ReadU16(c.S2 + 146);
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.A0 = c.A0 + 4;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            ps.WriteU16(c.S2 + 134, (ushort)c.A0);
            if (c.V1 != 0)
            {
                ps.WriteU16(c.S2 + 146, (ushort)c.V0);
                goto L_8017BEF8;
            }
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            // When +128 expires, byte +5 = 5 goes to each of records 2-12 (the loop writes before
            // its test, so all 11), a call is made with A0 = 0x636, and the step is set straight
            // to 6.
            c.S1 = ps.ReadU32(c.S1);
            c.S3 = 0;
            c.V1 = 5;
            c.S3 = c.S3 + 1;
            L_800E5098:
            Interrupts.Poll(c, m);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            ps.WriteU8(c.S1 + 5, (byte)c.V1);
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E50D4;
            }
            c.S3 = c.S3 + 1;
            goto L_800E5098;
            L_800E50D4:
            c.S3 = c.S3 + 1;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x636;
            c.RA = 0x8017BE24u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 6;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017BEF8;
            // Grows +150 by 12 per frame with FP = 1; once it reads 225 or more: FP = 2, +128 =
            // 0x20, step + 1, a call to the routine at 0x80040000-14348 with A0 = record, A1 =
            // 0x1002C, A2 = 0, and the global at 0x80180000-21572 = 1.
            L_8017BE30:
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 150);
            c.V0 = ((int)c.V0 < 0xE1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.FP = 1;
                goto L_800E50CC;
            }
            c.FP = 1;
            c.FP = 2;
            c.A0 = c.S2;
            c.A1 = 0x1002C;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 0x8017BE7Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21572, c.V0);
            L_800E50CC:
            c.V0 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 + 12;
            ps.WriteU16(c.S2 + 150, (ushort)c.V0);
            goto L_8017BEF8;
            // FP = 2 for 0x20 frames; at zero the global = 1, the countdown at 0x80180000-21568 =
            // 0x1000, and the step advances.
            L_8017BE9C:
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.FP = 2;
                goto L_8017BEF8;
            }
            c.FP = 2;
            c.V0 = 1u;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21572, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x1000;
            c.At = 0x80180000u;
            ps.WriteU32(c.At - 21568, c.V1);
            L_800E53AC:
            c.V0 = c.V0 + 1;
            L_800E53B0:
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017BEF8;
            // Clears the running marker and destroys; DestroyEntity hands the chain index to its
            // release call first.
            L_8017BEE0:
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 29728, 0);
            L_800E5988:
            c.A0 = c.S2;
            c.RA = 0x8017BEF0u;
            DestroyEntity_w0_052(c, m);
            goto L_800E62C0;
            // Drawing pass; S5/S4 take the entity's +2/+6 as the square's centre.
            L_8017BEF8:
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.S5 = ps.ReadU16(c.S2 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.S4 = ps.ReadU16(c.S2 + 6);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            // While the first record's byte +42 is 9 or more, bit 8 of its +50 copies bit 0 of the
            // word at 0x80040000-13928.
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 | 8;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 & 0xFFF7u;
                }
                ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            // The square is 2r on each side: right and bottom subtract 1, so x - r .. x + r - 1
            // covers exactly 2r.
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S5 - c.V0;
            ps.WriteU16(c.S1 + 32, (ushort)c.V0);
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S5 + c.V0;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S4 - c.V0;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            // S6/S7 are used as centre offsets before being replaced by the two radii: S6 = +144,
            // S7 = (+144 * +152) / 256.
            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 144);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 152);
            long gotoDispatch_2B8 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B8;
            c.HI = (uint)(gotoDispatch_2B8 >> 32);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 13274);
            c.S1 = ps.ReadU32(c.S1);
            c.V1 = c.V1 - c.S6;
            c.S5 = c.V1;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - c.S7;
            c.S4 = c.V0;
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S6 = c.A0;
            }
            else
            {
                c.S6 = c.A0;
                c.V0 = c.V0 + 0xFF;
            }
            c.S7 = c.V0 >> 8;
            c.S3 = 0;
            // Records 2-12, handled by phase byte +5: 0 placed on the ellipse, 1 countdown, 5
            // collapse; 2, 3, 4 and 6 and up are left untouched.
            L_800E5B58:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.S1 + 5);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_800E5B70;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 0x2E8B0000u;
                    goto L_800E5B78;
                }
                c.V0 = 0x2E8B0000u;
                goto L_800E5F40;
            }
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                goto L_800E5F40;
            }
            goto L_800E5E54;
            // Each record's angle is +146 + S3*4096/11, evenly spaced; the sum is cut to a signed
            // 16-bit value before rcos.
            L_800E5B78:
            c.V0 = c.V0 | 0xA2E9;
            c.V1 = c.S3 << 12;
            long gotoDispatch_2B16 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B16;
            c.HI = (uint)(gotoDispatch_2B16 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.S0 = ps.ReadU16(c.S2 + 146);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017C080u;
            // rcos/rsin return values scaled to 4096; >> 4 and then * radius >> 8 keeps the offset
            // within the radius, e.g. angle 0 with S6 = 120 puts x at centre + 120.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long gotoDispatch_2B17 = (long)(int)c.S6 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B17;
            c.HI = (uint)(gotoDispatch_2B17 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S0 = c.S5 + c.V0;
            c.RA = 0x8017C09Cu;
            SoTN_main.rsin(c, m);
            // y = centre minus the sine term, so with a positive S7, angles 1..2047 place records
            // at smaller y.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S7 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long gotoDispatch_2B18 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)gotoDispatch_2B18;
            c.HI = (uint)(gotoDispatch_2B18 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.A1 = c.S4 - c.V0;
            c.V0 = 6;
            // Record 6 is drawn square (12/256 of +148 both ways); the others use +148/16
            // vertically.
            if (c.S3 == c.V0)
            {
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 8;
                }
                else
                {
                    c.A0 = c.V0 >> 8;
                    c.V0 = c.V0 + 0xFF;
                    c.A0 = c.V0 >> 8;
                }
            }
            else
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 148);
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 4;
                }
                else
                {
                    c.A0 = c.V0 >> 4;
                    c.V0 = c.V0 + 0xF;
                    c.A0 = c.V0 >> 4;
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.S0 - c.V0;
            c.V0 = c.S0 + c.V0;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = c.A1 - c.A0;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = c.A1 + c.A0;
            ps.WriteU16(c.S1 + 32, (ushort)c.V1);
            ps.WriteU16(c.S1 + 8, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 38);
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            // Saves x, y and the record's +38 for the stretch pass.
            c.V0 = c.S3 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13432, (ushort)c.S0);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13408, (ushort)c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At - 13384, (ushort)c.V1);
            goto L_800E5F40;
            // Phase 1: on reaching 0 the phase becomes 2, which the switch skips from then on.
            L_800E5B70:
            c.V0 = ps.ReadU8(c.S1 + 4);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_800E5F40;
            }
            c.V0 = ps.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S1 + 5, (byte)c.V0);
            goto L_800E5F40;
            // Phase 5 pinches toward the centre line while the width is 3 or more and collapses
            // onto the right edge otherwise.
            L_800E5E54:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 20);
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 8);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A1 = c.V1;
                goto L_800E5EC0;
            }
            c.A1 = c.V1;
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = c.A1 + 1;
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V1);
            goto L_800E5EA0;
            L_800E5EC0:
            ps.WriteU16(c.S1 + 8, (ushort)c.A0);
            // Top -12 and bottom +12, then the copies at +32, +44, +22 and +46 follow.
            L_800E5EA0:
            c.V1 = ps.ReadU16(c.S1 + 34);
            c.V0 = ps.ReadU16(c.S1 + 10);
            c.V1 = c.V1 + 12;
            ps.WriteU16(c.S1 + 34, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 8);
            c.V0 = c.V0 - 12;
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.A1 = ps.ReadU16(c.S1 + 10);
            c.A2 = ps.ReadU16(c.S1 + 34);
            c.V0 = ps.ReadU16(c.S1 + 20);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 10);
            ps.WriteU16(c.S1 + 32, (ushort)c.V1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 22, (ushort)c.A1);
            if ((int)c.A0 < 0)
            {
                goto L_800E5F04;
            }
            ps.WriteU16(c.S1 + 46, (ushort)c.A2);
            goto L_800E5F40;
            // When top < 0 and bottom >= 241 the record sets bit 8 of +50 and moves to phase 6.
            L_800E5F04:
            ps.WriteU16(c.S1 + 46, (ushort)c.A2);
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 34);
            c.V0 = ((int)c.V0 < 0xF1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = ps.ReadU8(c.S1 + 5);
                c.V0 = ps.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 8;
                ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                ps.WriteU8(c.S1 + 5, (byte)c.V1);
            }
            // Next record; the loop covers the 11 records after the first.
            L_800E5F40:
            c.S1 = ps.ReadU32(c.S1);
            c.S3 = c.S3 + 1;
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_800E5B58;
            }
            // Without FP the pass ends here.
            if (c.FP == 0)
            {
                c.S3 = 0;
                goto L_800E62C0;
            }
            c.S3 = 0;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 - 13408;
            c.T0 = c.A1;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 - 13432;
            c.A2 = c.A3;
            // Second pass over records 13-23: A1/T0 start at the y array, A2/A3 at the x array.
            L_800E5F90:
            Interrupts.Poll(c, m);
            c.V0 = 2u;
            if (c.FP != c.V0)
            {
                c.V0 = 0x2E8B0000u;
                goto L_800E6274;
            }
            c.V0 = 0x2E8B0000u;
            // Fade: adding 0xFC in a byte subtracts 4, e.g. 0x80 becomes 0x7C; values under 9 stay
            // as they are.
            c.V0 = ps.ReadU8(c.S1 + 4);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 4);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 4, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 16);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 16);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 16, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 28);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 28);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 28, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 40);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 40);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 40, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 6);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 6);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 6, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 18);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 18);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 18, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 30);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 30);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 30, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 42);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 42);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 42, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 5);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 5);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 5, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 17);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 17);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 17, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 29);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 29);
                c.V0 = c.V0 + 0xFC;
                ps.WriteU8(c.S1 + 29, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 41);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_800E6268;
            }
            c.V0 = ps.ReadU8(c.S1 + 41);
            c.V0 = c.V0 + 0xFC;
            ps.WriteU8(c.S1 + 41, (byte)c.V0);
            goto L_800E6268;
            // Stretch: x from this point and the next, y extended by +150 either side of each.
            L_800E6274:
            c.V0 = c.V0 | 0xA2E9;
            c.A0 = c.S3 + 1;
            long gotoDispatch_2B19 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)gotoDispatch_2B19;
            c.HI = (uint)(gotoDispatch_2B19 >> 32);
            c.V0 = ps.ReadU16(c.A2);
            ps.WriteU16(c.S1 + 32, (ushort)c.V0);
            ps.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 1;
            c.V0 = c.A0 + c.A3;
            c.V0 = ps.ReadU16(c.V0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.A0 = c.A0 + c.T0;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 34, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = ps.ReadU16(c.S2 + 150);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            // +38 is taken from the saved array for point S3.
            c.V0 = c.S3 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At - 13384);
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            // Advances both array cursors and the chain.
            L_800E6268:
            c.A1 = c.A1 + 2;
            c.S3 = c.S3 + 1;
            c.V0 = 0x31;
            ps.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = ((int)c.S3 < 0xB) ? 1u : 0u;
            c.S1 = ps.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                goto L_800E62BC;
            }
            c.A2 = c.A2 + 2;
            goto L_800E5F90;
            L_800E62BC:
            c.A2 = c.A2 + 2;
            // Restores the ten saved registers and pops 88 bytes.
            L_800E62C0:
            c.RA = ps.ReadU32(c.SP + 84);
            c.FP = ps.ReadU32(c.SP + 80);
            c.S7 = ps.ReadU32(c.SP + 76);
            c.S6 = ps.ReadU32(c.SP + 72);
            c.S5 = ps.ReadU32(c.SP + 68);
            c.S4 = ps.ReadU32(c.SP + 64);
            c.S3 = ps.ReadU32(c.SP + 60);
            c.S2 = ps.ReadU32(c.SP + 56);
            c.S1 = ps.ReadU32(c.SP + 52);
            c.S0 = ps.ReadU32(c.SP + 48);
            c.SP = c.SP + 88;
        }
        /// <summary>
        /// Per-frame handler for an effect record in A0, kept in S2, with an 11-record chain and 11
        /// moving points. Step 0 allocates and fills the chain and seeds each point's position and
        /// velocity, step 1 moves the points under gravity while growing the size +148 to 0xC0, and
        /// step 2 waits 96 frames and destroys the record. Each frame that does not destroy ends by
        /// drawing every record from its phase byte +5 and its point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 64-byte frame: S0-S6 and RA are saved at SP+32..SP+60.
            c.SP = c.SP - 64;
            ps.WriteU32(c.SP + 40, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 60, c.RA);
            ps.WriteU32(c.SP + 56, c.S6);
            ps.WriteU32(c.SP + 52, c.S5);
            ps.WriteU32(c.SP + 48, c.S4);
            ps.WriteU32(c.SP + 44, c.S3);
            ps.WriteU32(c.SP + 36, c.S1);
            ps.WriteU32(c.SP + 32, c.S0);
            // Steps are compared directly: 1 moves, 0 sets up, 2 waits, anything else only draws
            // (after S4 = 0).
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_8017E66C;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 4;
                    goto L_8017E650;
                }
                c.A0 = 4;
                c.S4 = 0;
                goto L_8017EDA0;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.S4 = 0;
                goto L_8017E778;
            }
            c.S4 = 0;
            goto L_8017EDA0;
            // Requests 11 records (A0 = 4, A1 = 11); a -1 reply destroys the record before any
            // fill.
            L_8017E650:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 0xB;
            c.RA = 0x8017C5E0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S2 + 100, c.V0);
                goto L_8017E7B0;
            }
            ps.WriteU32(c.S2 + 100, c.V0);
            // Flag nonzero: +134 = 0x129 and byte +125 = 0x80; flag zero: 0x111 and 0.
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                c.V0 = 0x129;
            }
            else
            {
                c.V0 = 0x129;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S2 + 125, (byte)c.V0);
                goto L_8017E730;
            }
            c.V0 = 0x111;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            ps.WriteU8(c.S2 + 125, (byte)0);
            // Every point starts at the other record's +2 (13274) and its +6 minus 8 (13278 - 8);
            // S3 is the 16-byte point offset and S4 the record count.
            L_8017E730:
            c.S1 = 0x80180000u;
            c.S1 = c.S1 - 21564;
            c.S4 = 0;
            c.S3 = 0;
            c.S6 = 0x80070000u;
            c.S6 = ps.ReadU16(c.S6 + 13274);
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU16(c.A0 + 13278);
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = 0x4810000u;
            ps.WriteU32(c.S2 + 52, c.V0);
            c.S5 = c.A0 - 8;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // Fills one record per pass from the same table as the shield setup, then seeds its
            // point.
            L_8017E7C8:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 36, (byte)c.V0);
            ps.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            ps.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 48, (byte)c.V0);
            ps.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            ps.WriteU8(c.S0 + 49, (byte)c.V0);
            ps.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 13);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 25);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 37);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU8(c.S0 + 49);
            ps.WriteU8(c.S0 + 37, (byte)c.V0);
            c.A0 = ps.ReadU8(c.S2 + 125);
            c.V0 = 0x19;
            ps.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            ps.WriteU8(c.S0 + 49, (byte)c.V1);
            // +38 = +36 - 2 here, where the shield setup uses -4.
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 + c.S4;
            ps.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.S4 = c.S4 + 1;
            ps.WriteU16(c.S0 + 50, 0);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 0x8017C730u;
            // Byte +4 = (rand & 15) + 1, the phase-1 countdown.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 4, (byte)c.V0);
            // Writes the integer x and y into the halfword at offset 2 of the point's position
            // words (entries start at 0x80180000-13360); in the little-endian layout that is the
            // upper half of a 16.16 value, so a velocity of 0x10000 moves it one unit per frame.
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU16(c.At - 13358, (ushort)c.S6);
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU16(c.At - 13354, (ushort)c.S5);
            c.RA = 0x8017C75Cu;
            // vx = rand*6 - 0x18000: 0 when rand returns 0x4000, -0x18000 when it returns 0.
            SoTN_main.rand(c, m);
            c.A0 = 0xFFFE0000u;
            c.A0 = c.A0 | 0x8000u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = c.V1 + c.A0;
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU32(c.At - 13352, c.V1);
            c.RA = 0x8017C788u;
            // vy = -0x20000 - rand*4: -0x20000 at rand 0 and -0x30000 at rand 0x4000, so every
            // point starts moving toward smaller y.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 << 2;
            c.V1 = 0xFFFE0000u;
            c.V1 = c.V1 - c.V0;
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU32(c.At - 13348, c.V1);
            // S0 follows the chain; the test uses S4 after its increment, so exactly 11 records
            // are filled.
            c.V0 = ((int)c.S4 < 0xB) ? 1u : 0u;
            c.S0 = ps.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto L_8017EA34;
            }
            c.S3 = c.S3 + 0x10;
            goto L_8017E7C8;
            // +148 = 0x20 and, through L_8017EB94, +128 = 0x20; the step then advances and the
            // records are drawn in this same frame.
            L_8017EA34:
            c.S3 = c.S3 + 0x10;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            goto L_8017EB94;
            // Step 1: +148 grows 0x10 per frame and is capped at 0xC0, which it reaches after 10
            // frames from 0x20.
            L_8017E66C:
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.V0 = c.V0 + 0x10;
            ps.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0xC1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto L_8017EAAC;
            }
            c.A3 = 0;
            c.V0 = 0xC0;
            ps.WriteU16(c.S2 + 148, (ushort)c.V0);
            // A0 = vy word of point 0, A2 = its y word (-8), A1 = its x word (-12); A3 offsets the
            // vx read at 0x80180000-13352.
            L_8017EAAC:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 - 13348;
            c.A2 = c.A0 - 8;
            c.A1 = c.A0 - 12;
            c.T0 = c.A0 + 176;
            // Per point: x += vx, y += vy, then vy += 0x2000. E.g. vy = -0x30000 rises 3 units the
            // first frame and reaches 0 after 24 frames.
            L_8017EACC:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.V1 = ps.ReadU32(c.At - 13352);
            c.A3 = c.A3 + 0x10;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.A1, c.V0);
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A0);
            c.A1 = c.A1 + 0x10;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.A2, c.V0);
            c.V0 = ps.ReadU32(c.A0);
            c.V0 = c.V0 + 0x2000;
            ps.WriteU32(c.A0, c.V0);
            c.A0 = c.A0 + 0x10;
            // T0 = the first vy word + 176, i.e. 11 entries of 16 bytes.
            c.V0 = ((int)c.A0 < (int)c.T0) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_8017EB10;
            }
            c.A2 = c.A2 + 0x10;
            goto L_8017EACC;
            // After 0x20 frames every record's byte +5 = 1 (start of its countdown), +128 = 0x60,
            // and the step advances.
            L_8017EB10:
            c.A2 = c.A2 + 0x10;
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.S4 = 0;
                goto L_8017EDA0;
            }
            c.S4 = 0;
            c.V0 = ps.ReadU32(c.S2 + 100);
            c.A0 = 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            c.S4 = c.S4 + 1;
            // Writes before the test, so S4 = 1..11 covers all 11 records.
            L_8017EB5C:
            Interrupts.Poll(c, m);
            c.V0 = ((int)c.S4 < 0xB) ? 1u : 0u;
            ps.WriteU8(c.S0 + 5, (byte)c.A0);
            c.S0 = ps.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto L_8017EB9C;
            }
            c.S4 = c.S4 + 1;
            goto L_8017EB5C;
            L_8017EB9C:
            c.S4 = c.S4 + 1;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x60;
            L_8017EB94:
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017ED9C;
            // Step 2: while +128 is 72 or more, values divisible by 4 trigger a call with A0 =
            // 0x60C (96, 92, ... 72: seven calls); when +128 reaches 0 the record is destroyed.
            L_8017E778:
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128);
            c.V0 = ((int)c.V0 < 0x48) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S2 + 128);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.A0 = 0x60C;
                    c.RA = 0x8017C900u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.S4 = 0;
                goto L_8017EDA0;
            }
            c.S4 = 0;
            // Destroy exit; drawing is skipped.
            L_8017E7B0:
            c.A0 = c.S2;
            c.RA = 0x8017C924u;
            DestroyEntity_w0_052(c, m);
            goto L_8017F0C0;
            L_8017ED9C:
            c.S4 = 0;
            // Drawing: S0 = first record and A3 = point offset, 16 per record.
            L_8017EDA0:
            c.V0 = ps.ReadU32(c.S2 + 100);
            c.A3 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            // Phase 0 box, 1 countdown, 2 rise-and-pinch, 3 sets +50 = 8; any other value is
            // skipped.
            L_8017EDC4:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.S0 + 5);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_8017EDE0;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 6u;
                    goto L_8017EDE4;
                }
                c.V0 = 6u;
                goto L_8017F00C;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L_8017EF4C;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                c.V0 = 8u;
                goto L_8017F058;
            }
            c.V0 = 8u;
            goto L_8017F00C;
            // Box centred on the point's integer x and y; record 6 (S4 = 6) is square at 12/256 of
            // +148 and the rest are +148/16 high. With +148 = 0xC0: 9 by 9 versus 9 wide and 12
            // high.
            L_8017EDE4:
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.A1 = ps.ReadU16(c.At - 13358);
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.A2 = ps.ReadU16(c.At - 13354);
            if (c.S4 == c.V0)
            {
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 8;
                }
                else
                {
                    c.A0 = c.V0 >> 8;
                    c.V0 = c.V0 + 0xFF;
                    c.A0 = c.V0 >> 8;
                }
            }
            else
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 148);
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 4;
                }
                else
                {
                    c.A0 = c.V0 >> 4;
                    c.V0 = c.V0 + 0xF;
                    c.A0 = c.V0 >> 4;
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.A1 - c.V0;
            c.V0 = c.A1 + c.V0;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.A2 - c.A0;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = c.A2 + c.A0;
            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
            ps.WriteU16(c.S0 + 8, (ushort)c.V1);
            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
            goto L_8017F00C;
            // Phase 1: at zero the record moves to phase 2 through L_8017F04C.
            L_8017EDE0:
            c.V0 = ps.ReadU8(c.S0 + 4);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_8017F00C;
            }
            goto L_8017F04C;
            // Phase 2: while the width is 5 or more, left +1 and right -1 (100..112 becomes
            // 101..111); narrower, left = right - 2.
            L_8017EF4C:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 20);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 8);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A1 = c.V1;
                goto L_8017F0BC;
            }
            c.A1 = c.V1;
            c.V1 = ps.ReadU16(c.S0 + 20);
            c.V0 = c.A1 + 1;
            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            goto L_8017F09C;
            L_8017F0BC:
            c.V0 = c.A0 - 2;
            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
            // Bottom rises 6 and top 18 per frame, so the quad lengthens upward; once bottom goes
            // negative the phase becomes 3.
            L_8017F09C:
            c.V1 = ps.ReadU16(c.S0 + 34);
            c.V0 = ps.ReadU16(c.S0 + 10);
            c.V1 = c.V1 - 6;
            ps.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S0 + 8);
            c.V0 = c.V0 - 18;
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.A1 = ps.ReadU16(c.S0 + 10);
            c.A2 = ps.ReadU16(c.S0 + 34);
            c.V0 = ps.ReadU16(c.S0 + 20);
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 34);
            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps.WriteU16(c.S0 + 22, (ushort)c.A1);
            if ((int)c.A0 >= 0)
            {
                ps.WriteU16(c.S0 + 46, (ushort)c.A2);
                goto L_8017F00C;
            }
            ps.WriteU16(c.S0 + 46, (ushort)c.A2);
            L_8017F04C:
            c.V0 = ps.ReadU8(c.S0 + 5);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 5, (byte)c.V0);
            goto L_8017F00C;
            // Phase 3 keeps setting +50 = 8.
            L_8017F058:
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            L_8017F00C:
            c.S0 = ps.ReadU32(c.S0);
            c.S4 = c.S4 + 1;
            c.V0 = ((int)c.S4 < 0xB) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_8017F0B0;
            }
            c.A3 = c.A3 + 0x10;
            goto L_8017EDC4;
            L_8017F0B0:
            c.A3 = c.A3 + 0x10;
            // Restores S0-S6 and RA and pops 64 bytes.
            L_8017F0C0:
            c.RA = ps.ReadU32(c.SP + 60);
            c.S6 = ps.ReadU32(c.SP + 56);
            c.S5 = ps.ReadU32(c.SP + 52);
            c.S4 = ps.ReadU32(c.SP + 48);
            c.S3 = ps.ReadU32(c.SP + 44);
            c.S2 = ps.ReadU32(c.SP + 40);
            c.S1 = ps.ReadU32(c.SP + 36);
            c.S0 = ps.ReadU32(c.SP + 32);
            c.SP = c.SP + 64;
        }
        /// <summary>
        /// Performs the allocation, record fill and point seeding of func_ptr_80170004's step 0
        /// followed by its drawing pass, starting mid-flow: it relies on the caller having put the
        /// allocator's address in V0, A0 as needed, and the effect record in S2, and it sets only
        /// A1 = 11 itself. After filling, it writes +148 = +128 = 0x20 and advances the step before
        /// drawing; a -1 reply destroys the record instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8017C5D4_w0_052(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 0xB;
            c.RA = 0x8017C5E0u;
            // The call target is V0 exactly as the caller left it.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S2 + 100, c.V0);
                goto L_8017C618;
            }
            ps.WriteU32(c.S2 + 100, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 - 21472);
            if (c.V0 == 0)
            {
                c.V0 = 0x129;
            }
            else
            {
                c.V0 = 0x129;
                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S2 + 125, (byte)c.V0);
                goto L_8017C664;
            }
            c.V0 = 0x111;
            ps.WriteU16(c.S2 + 134, (ushort)c.V0);
            ps.WriteU8(c.S2 + 125, (byte)0);
            // From here the fill follows func_ptr_80170004's L_8017E730 block byte for byte.
            L_8017C664:
            c.S1 = 0x80180000u;
            c.S1 = c.S1 - 21564;
            c.S4 = 0;
            c.S3 = 0;
            c.S6 = 0x80070000u;
            c.S6 = ps.ReadU16(c.S6 + 13274);
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU16(c.A0 + 13278);
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = 0x4810000u;
            ps.WriteU32(c.S2 + 52, c.V0);
            c.S5 = c.A0 - 8;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            L_8017E7C8:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 36, (byte)c.V0);
            ps.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            ps.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            ps.WriteU8(c.S0 + 48, (byte)c.V0);
            ps.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1);
            ps.WriteU8(c.S0 + 49, (byte)c.V0);
            ps.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 13);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 25);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 37);
            c.V1 = ps.ReadU8(c.S2 + 125);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU8(c.S0 + 49);
            ps.WriteU8(c.S0 + 37, (byte)c.V0);
            c.A0 = ps.ReadU8(c.S2 + 125);
            c.V0 = 0x19;
            ps.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            ps.WriteU8(c.S0 + 49, (byte)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 134);
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 + c.S4;
            ps.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.S4 = c.S4 + 1;
            ps.WriteU16(c.S0 + 50, 0);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 0x8017C730u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 4, (byte)c.V0);
            // With the other record at x 128, y 100, every point is seeded at 128, 92.
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU16(c.At - 13358, (ushort)c.S6);
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU16(c.At - 13354, (ushort)c.S5);
            c.RA = 0x8017C75Cu;
            SoTN_main.rand(c, m);
            c.A0 = 0xFFFE0000u;
            c.A0 = c.A0 | 0x8000u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = c.V1 + c.A0;
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU32(c.At - 13352, c.V1);
            c.RA = 0x8017C788u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 << 2;
            c.V1 = 0xFFFE0000u;
            c.V1 = c.V1 - c.V0;
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            ps.WriteU32(c.At - 13348, c.V1);
            c.V0 = ((int)c.S4 < 0xB) ? 1u : 0u;
            c.S0 = ps.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                goto L_8017EA34;
            }
            c.S3 = c.S3 + 0x10;
            goto L_8017E7C8;
            // Sets +148 and +128 to 0x20 and stores step + 1 here, before drawing.
            L_8017EA34:
            c.S3 = c.S3 + 0x10;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 0x20;
            ps.WriteU16(c.S2 + 148, (ushort)c.V1);
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_8017ED9C;
            // -1 reply: destroy and skip drawing.
            L_8017C618:
            c.A0 = c.S2;
            c.RA = 0x8017C924u;
            DestroyEntity_w0_052(c, m);
            goto L_8017F0C0;
            // Drawing pass: S4 = 0 and A3 = 0 restart the record and point counters.
            L_8017ED9C:
            c.S4 = 0;
            c.V0 = ps.ReadU32(c.S2 + 100);
            c.A3 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            L_8017EDC4:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.S0 + 5);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_8017EDE0;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 6u;
                    goto L_8017EDE4;
                }
                c.V0 = 6u;
                goto L_8017F00C;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L_8017EF4C;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                c.V0 = 8u;
                goto L_8017F058;
            }
            c.V0 = 8u;
            goto L_8017F00C;
            L_8017EDE4:
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.A1 = ps.ReadU16(c.At - 13358);
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.A2 = ps.ReadU16(c.At - 13354);
            // S4 == 6 selects the square box for the seventh record.
            if (c.S4 == c.V0)
            {
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 8;
                }
                else
                {
                    c.A0 = c.V0 >> 8;
                    c.V0 = c.V0 + 0xFF;
                    c.A0 = c.V0 >> 8;
                }
            }
            else
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 148);
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0 >> 4;
                }
                else
                {
                    c.A0 = c.V0 >> 4;
                    c.V0 = c.V0 + 0xF;
                    c.A0 = c.V0 >> 4;
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 148);
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.A1 - c.V0;
            c.V0 = c.A1 + c.V0;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.A2 - c.A0;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = c.A2 + c.A0;
            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
            ps.WriteU16(c.S0 + 8, (ushort)c.V1);
            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
            goto L_8017F00C;
            L_8017EDE0:
            c.V0 = ps.ReadU8(c.S0 + 4);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_8017F00C;
            }
            goto L_8017F04C;
            // Pinch keeps a minimum width of 5 and leaves a 2-unit quad once narrower.
            L_8017EF4C:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 20);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 8);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A1 = c.V1;
                goto L_8017F0BC;
            }
            c.A1 = c.V1;
            c.V1 = ps.ReadU16(c.S0 + 20);
            c.V0 = c.A1 + 1;
            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            goto L_8017F09C;
            L_8017F0BC:
            c.V0 = c.A0 - 2;
            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
            L_8017F09C:
            c.V1 = ps.ReadU16(c.S0 + 34);
            c.V0 = ps.ReadU16(c.S0 + 10);
            c.V1 = c.V1 - 6;
            ps.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S0 + 8);
            c.V0 = c.V0 - 18;
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.A1 = ps.ReadU16(c.S0 + 10);
            c.A2 = ps.ReadU16(c.S0 + 34);
            c.V0 = ps.ReadU16(c.S0 + 20);
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 34);
            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps.WriteU16(c.S0 + 22, (ushort)c.A1);
            if ((int)c.A0 >= 0)
            {
                ps.WriteU16(c.S0 + 46, (ushort)c.A2);
                goto L_8017F00C;
            }
            ps.WriteU16(c.S0 + 46, (ushort)c.A2);
            L_8017F04C:
            c.V0 = ps.ReadU8(c.S0 + 5);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 5, (byte)c.V0);
            goto L_8017F00C;
            // V0 still holds 8 from the phase test when this store runs.
            L_8017F058:
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            L_8017F00C:
            c.S0 = ps.ReadU32(c.S0);
            c.S4 = c.S4 + 1;
            c.V0 = ((int)c.S4 < 0xB) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_8017F0B0;
            }
            c.A3 = c.A3 + 0x10;
            goto L_8017EDC4;
            L_8017F0B0:
            c.A3 = c.A3 + 0x10;
            // Restores S0-S6 and RA from SP+32..SP+60 and moves SP up by 64.
            L_8017F0C0:
            c.RA = ps.ReadU32(c.SP + 60);
            c.S6 = ps.ReadU32(c.SP + 56);
            c.S5 = ps.ReadU32(c.SP + 52);
            c.S4 = ps.ReadU32(c.SP + 48);
            c.S3 = ps.ReadU32(c.SP + 44);
            c.S2 = ps.ReadU32(c.SP + 40);
            c.S1 = ps.ReadU32(c.SP + 36);
            c.S0 = ps.ReadU32(c.SP + 32);
            c.SP = c.SP + 64;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_052(CpuContext c, IMemory m)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_052(CpuContext c, IMemory m)
        {
        }
    }
}
