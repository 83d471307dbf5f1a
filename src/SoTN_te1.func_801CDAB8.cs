/*
 * Three routines act on an entity record whose address arrives in A0 and is kept in S0; each saves
 * S0 and RA on the emulated stack first and restores them on every exit path. func_801CDAB8 and
 * func_801CDB98 each use halfword 44 to choose between a first-call setup through
 * TE1_InitializeEntity and per-call updates of record fields at fixed offsets. Both can end the
 * same way: field 38 set to 2, a fixed address stored at 40, and fields 48 and 44 cleared, so the
 * next call runs setup again. TE1_BoneHalberdMove selects a code in A0 (4, 5 or 7) and sometimes
 * passes it to one dispatched routine.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// While field 44 is nonzero, byte 136 counts down by one per call and field 30 grows by a
        /// table step; when the count reaches zero the record is reset. While field 44 is zero,
        /// setup runs instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDAB8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) goto L_801CDB7C;
            // The decrement wraps within a byte, so a count of 0 becomes 255 and runs 255 more
            // calls instead of resetting. A count of 1 becomes 0 and resets on this call.
            c.V0 = a.ReadU8(c.S0 + 136u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S0 + 136u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) goto L_801CDB34;
            c.V0 = 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 23488u;
            a.WriteU32(c.S0 + 40u, c.V0);
            a.WriteU16(c.S0 + 48u, (ushort)0);
            // Clearing 44 sends the next call back through the setup path below.
            a.WriteU16(c.S0 + 44u, (ushort)0);
            goto L_801CE130;
        L_801CDB34:
            c.V0 = 2u;
            // Field 48 indexes a halfword table at base+7976; doubling it turns the index into a
            // byte offset. For example, 48 = 3 reads the halfword at base+7982.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 7976u);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.RA = 2149374748u;
            Dispatcher.Call(c, m, 2149333704u);
            c.RA = 2149374756u;
            func_801C3A98(c, m);
            goto L_801CE130;
        L_801CDB7C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2696u;
            c.RA = 2149374808u;
            TE1_InitializeEntity(c, m);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 48u);
            // Field 86 becomes byte 48 plus 15 on both branches. For example, 48 = 2 gives 17.
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 + 15u;
            if (c.V1 == 0u) goto L_801CDBEC;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            // When field 20 is nonzero, the word at 8 also has its sign flipped.
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.S0 + 8u, c.V0);
            goto L_801CE130;
        L_801CDBEC:
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        L_801CE130:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Setup seeds the words at 8 and 12 from field 48 and field 20. Every call then adds 12288
        /// to word 12, subtracts 64 from field 30, and calls a routine through a pointer read from
        /// memory. That routine fills a buffer at SP+16 whose flag bits decide bounces, sound and
        /// the reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDB98(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) goto L_801CDC60;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2708u;
            c.RA = 2149374920u;
            TE1_InitializeEntity(c, m);
            // Field 86 is 21 on both branches; only a nonzero 48 also increments field 22.
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u) goto L_801CDC38;
            c.V0 = 21u;
            goto L_801CDC50;
        L_801CDC38:
            c.V0 = 21u;
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 21u;
        L_801CDC50:
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | 4u;
            if (c.V1 != 0u) goto L_801CDCB4;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            // With 48 zero the pair is 12 = -65536 and a magnitude of 163840; otherwise 12 =
            // 262144 and a magnitude of 65536.
            c.A0 = 4294901760u;
            c.V1 = 131072u;
            c.V1 = c.V1 | 32768u;
            goto L_801CDCC4;
        L_801CDCB4:
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.A0 = 262144u;
            c.V1 = 65536u;
        L_801CDCC4:
            c.V0 = a.ReadU16(c.S0 + 20u);
            // Field 20 zero stores the negated magnitude at 8; nonzero stores it positive.
            if (c.V0 != 0u) goto L_801CDCD8;
            c.V0 = 0u - c.V1;
            a.WriteU32(c.S0 + 8u, c.V0);
            goto L_801CDCDC;
        L_801CDCD8:
            c.V0 = 0u - c.V1;
            a.WriteU32(c.S0 + 8u, c.V1);
        L_801CDCDC:
            a.WriteU32(c.S0 + 12u, c.A0);
        // Setup falls through to here, so the first call also gets one update.
        L_801CDC60:
            c.RA = 2149375044u;
            func_801C3A98(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 12288u;
            c.V1 = c.V1 - 64u;
            a.WriteU32(c.S0 + 12u, c.V0);
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            // The routine address comes from a word in memory, so the call target depends on what
            // is stored there at run time.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 5u;
            c.RA = 2149375104u;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the result word triggers a bounce: a sound, a count at 140, and word 12
            // negated. The halfword at SP+40 is added to field 6.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801CDE90;
            c.A0 = 1690u;
            c.RA = 2149375132u;
            TE1_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S0 + 140u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 140u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.A0 = a.ReadU16(c.SP + 40u);
            c.A1 = 0u - c.V0;
            c.V0 = a.ReadU16(c.S0 + 6u);
            a.WriteU32(c.S0 + 12u, c.A1);
            c.V0 = c.V0 + c.A0;
            if (c.V1 != 0u) goto L_801CDD88;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // This signed divide by 16 rounds toward zero, and the bounce keeps 15/16 of the
            // speed. For example, -160 gives (-160+15)>>4 = -10 and ends at -150, while 160 ends
            // at 150.
            if ((int)c.A1 < 0) goto L_801CDD60;
            c.V0 = c.A1;
            goto L_801CDD70;
        L_801CDD60:
            c.V0 = c.A1;
            c.V0 = c.A1 + 15u;
        L_801CDD70:
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.A1 - c.V0;
            a.WriteU32(c.S0 + 12u, c.V0);
            goto L_801CDDE8;
        L_801CDD88:
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // With 48 nonzero, word 12 becomes -458752 divided by the signed count at 140. For
            // example, a count of 2 gives -229376.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
            c.V1 = 4294508544u;
            {
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
                    else { c.LO = (uint)((int)c.V1 / (int)c.V0); c.HI = (uint)((int)c.V1 % (int)c.V0); }
                }
            }
            // A zero divisor, or -2147483648 divided by -1, raises Bios.Break. In the zero case LO
            // is left unchanged and is still stored.
            if (c.V0 == 0u) Bios.Break(c, m);
            c.At = 4294967295u;
            if (c.V0 != c.At) goto L_801CDDD8;
            c.At = 2147483648u;
            if (c.V1 != c.At) goto L_801CDDE0;
            Bios.Break(c, m);
            goto L_801CDDE0;
        L_801CDDD8:
            c.At = 2147483648u;
        L_801CDDE0:
            c.V1 = c.LO;
            a.WriteU32(c.S0 + 12u, c.V1);
        L_801CDDE8:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A0 = a.ReadU32(c.S0 + 8u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A0 = c.V1 + c.A0;
            c.RA = 2149375304u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto L_801CDE90;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 | 256u;
            a.WriteU32(c.S0 + 52u, c.V0);
        L_801CDE90:
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.A2 = c.SP + 16u;
            if (c.V0 == 0u) goto L_801CDECC;
            // With 48 nonzero, a probe 5 units above field 6 checks bit 0. On a hit it adds the
            // halfword at SP+48 to field 6 and makes word 12 non-negative.
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 - 5u;
            c.RA = 2149375388u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801CDEC8;
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = a.ReadU16(c.SP + 48u);
            c.V1 = a.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.A0;
            if ((int)c.V1 < 0) goto L_801CDEAC;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto L_801CDEB8;
        L_801CDEAC:
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = 0u - c.V1;
        L_801CDEB8:
            a.WriteU32(c.S0 + 12u, c.V1);
        L_801CDEC8:
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u) goto L_801CDECC;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 | 256u;
            a.WriteU32(c.S0 + 52u, c.V0);
        L_801CDECC:
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) goto L_801CDED8;
            c.V0 = 2u;
            goto L_801CDEEC;
        L_801CDED8:
            c.V0 = 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 23488u;
            a.WriteU8(c.S0 + 25u, (byte)0);
            a.WriteU32(c.S0 + 40u, c.V0);
            a.WriteU16(c.S0 + 48u, (ushort)0);
            a.WriteU16(c.S0 + 44u, (ushort)0);
        L_801CDEEC:
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
        /// <summary>
        /// S0 holds the TE1_UnkCollisionFunc2 result here, not a record address. Whenever the
        /// dispatched routine runs, it receives 5 for a result of 128 or bit 1 from
        /// TE1_UnkCollisionFunc, 4 or 7 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_BoneHalberdMove(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8432u;
            a.WriteU32(c.SP + 20u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149375572u;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8440u;
            c.S0 = c.V0;
            c.A1 = 3u;
            c.RA = 2149375592u;
            TE1_UnkCollisionFunc(c, m);
            c.V1 = c.V0;
            c.V0 = 128u;
            if (c.S0 == c.V0) goto L_801CE118;
            c.A0 = 5u;
            c.V0 = c.V1 & 2u;
            if (c.V0 != 0u) goto L_801CE124;
            // The byte at 124 belongs to the record that a global pointer refers to; when nonzero
            // it counts down once per call.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.V0 = a.ReadU8(c.V1 + 124u);
            if (c.V0 != 0u) goto L_801CDFC0;
            c.RA = 2149375656u;
            Dispatcher.Call(c, m, 2149333476u);
            // With the counter at zero, nothing happens unless the dispatched value is below 64
            // (signed).
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0u) goto L_801CE130;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.S0 = a.ReadU16(c.V0 + 20u);
            c.RA = 2149375692u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            // Code 4 is sent only when halfword 20 of the global record differs from bit 0 of
            // TE1_GetSideToPlayer; on a match the function returns without a call.
            if (c.S0 != c.V0) goto L_801CE0C0;
            c.A0 = 4u;
            goto L_801CE130;
        L_801CDFC0:
            c.V0 = a.ReadU8(c.V1 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.V1 + 124u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.V0 = a.ReadU8(c.V0 + 124u);
            if (c.V0 != 0u) goto L_801CE130;
            // Once the counter reaches zero, code 7 is sent only if the low two random bits are
            // zero, about one call in four.
            c.RA = 2149375764u;
            Random_te1(c, m);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) goto L_801CE11C;
            c.A0 = 7u;
            goto L_801CE130;
        L_801CE0C0:
            c.A0 = 4u;
            goto L_801CE124;
        L_801CE11C:
            c.A0 = 7u;
            goto L_801CE124;
        L_801CE118:
            c.A0 = 5u;
        L_801CE124:
            c.RA = 2149375784u;
            Dispatcher.Call(c, m, 2149336440u);
        L_801CE130:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
