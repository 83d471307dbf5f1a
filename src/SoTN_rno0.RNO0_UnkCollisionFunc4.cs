/*
 * Five routines that work on a CPU register context and emulated memory: arguments come in A0–A2,
 * results go out in V0, and each routine saves RA and the S registers it uses in a stack frame it
 * pushes on entry and pops before returning. RNO0_UnkCollisionFunc4 steps the structure whose
 * address is stored at 0x80070000 - 15432 along one of four directions and probes through a stored
 * function pointer. On a hit it zeroes one of the words at +8 and +12 and moves the other's value,
 * possibly negated, into it, then returns a byte packing the outcome and probe flag bits.
 * RNO0_EntityIntenseExplosion and RNO0_InitializeUnkEntity use halfword +44 of the entity in A0 to
 * choose between a setup pass and an update pass, and the update pass can destroy the entity.
 * RNO0_MakeEntityFromId refills a target entity from an id-indexed table and a source entity, and
 * RNO0_MakeExplosions allocates up to six entities that share one pair of random values.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;



namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UnkCollisionFunc4(CpuContext c, IMemory m)
        {
            // The IMemory passed in must be a PSMemory; otherwise the cast throws
            // InvalidCastException before any register changes.
            PSMemory mem = (PSMemory)m;
            // Builds an 88-byte frame with RA and S0–S5 at offsets 56–80; SP+16 upward is the
            // result buffer handed to every probe call in A2.
            c.SP -= 88u;
            mem.WriteU32(c.SP + 56u, c.S0);
            // S0 keeps the incoming A0 across func_801BAAF0, and only its low two bits are used
            // afterwards, as the direction that picks one of four branches.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.RA = 0x801BEEAC;
            func_801BAAF0(c, m);
            // S2, S4, S5 and S1 start at zero, so paths that find nothing add nothing to the
            // result; S1 holds probe flags only after a first-probe hit.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            c.S0 = c.S0 & 3;
            c.V1 = c.S0 & 255;
            c.V0 = 1u;
            c.S1 = 0u;
            // Direction 1 goes to L2, 0 to L0, 2 to L7 and 3 to L9. Directions 0 and 1 adjust
            // halfword +6 and the words at +0 and +8; directions 2 and 3 adjust halfword +2 and
            // the words at +4 and +12.
            if (c.V1 == c.V0) goto L2;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A2 = c.SP + 16u;
                if (c.V1 == 0) goto L0;
                c.V0 = c.S1 & 32768;
                goto L15;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L7;
            }
            c.V0 = 3u;
            c.A2 = c.SP + 16u;
            if (c.V1 == c.V0) goto L9;
            c.V0 = c.S1 & 32768;
            goto L15;
        L0:
            c.A3 = 0u;
            // The structure address is reloaded from 0x80070000 - 15432 after every call instead
            // of being kept in a register.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 14404;
            // First probe: +6 is stepped by 3 and written back, then passed sign-extended in A1,
            // with +2 sign-extended in A0 and A3 zero. The routine called is whatever function
            // pointer is stored at 0x80040000 - 14404 at that moment.
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A0 = (uint)(short)c.A0;
            c.A1 = c.A1 + 3;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Shifting left and then arithmetic-right by 16 sign-extends the 16-bit sum: if +6
            // held 0xFFFE, the sum 0x10001 is stored as 1 and A1 becomes 1.
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BEF3C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16u;
            // A zero first word in the buffer means the first probe found nothing, and L1 handles
            // that case.
            if (c.V0 == 0) goto L1;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // On a hit, the buffer's first halfword is kept in S1 for the flag tests at L15. The
            // halfword at SP+40 is added to +6 before a second probe at the new +6 minus 4.
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 40);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A0 = (uint)(short)c.A0;
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 - 4;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BEF88;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            // Only the bit of value 2 in the second probe's result counts for this direction.
            // Without it, the method goes straight to the flag tests with S0 still holding the
            // direction and S2 zero.
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L15;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            // S2 = 64 marks a confirmed hit. A positive +8 gives S0 = 2; otherwise S0 = 3 and +8
            // is negated first. L6 then stores 0 in +8 and minus that magnitude in +12, so +8 = 5
            // or +8 = -5 both end as +12 = -5.
            c.S2 = 64u;
            if ((int)c.V0 > 0)
            {
                c.S0 = 2u;
                goto L6;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
            goto L5;
        L1:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            // No hit: S2 = 128, word +0 is reduced by word +8, and +8 is made non-negative, with
            // S0 = 3 if it was positive and 2 otherwise. L3 then moves that magnitude into +12 and
            // zeroes +8.
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.A0, c.V0);
            if ((int)c.A1 > 0)
            {
                c.S0 = 3u;
                goto L3;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
            goto L3;
        L2:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 14404;
            // Direction 1 mirrors direction 0: the first probe steps +6 down by 3, and the second
            // uses the halfword at SP+48 plus 4. A hit here ends at L3 (positive magnitude in
            // +12), and a miss ends at L5/L6 (negated magnitude).
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A0 = (uint)(short)c.A0;
            c.A1 = c.A1 - 3;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BF048;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16u;
            if (c.V0 == 0) goto L4;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 48);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A0 = (uint)(short)c.A0;
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BF094;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L15;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.S2 = 64u;
            if ((int)c.V0 > 0)
            {
                c.S0 = 2u;
                goto L3;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        // L3 copies +8 into +12 and zeroes +8, so +12 keeps whatever sign the preceding branch
        // left in +8.
        L3:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 8);
            mem.WriteU32(c.V0 + 8, 0u);
            mem.WriteU32(c.V0 + 12, c.V1);
            goto L14;
        L4:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.A0, c.V0);
            if ((int)c.A1 > 0)
            {
                c.S0 = 3u;
                goto L5;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
        // L5 reloads +8 because some paths arrive after rewriting it. L6 expects V1 to hold the
        // structure and V0 the value to negate.
        L5:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
        L6:
            mem.WriteU32(c.V1 + 8, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto L14;
        L7:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 14404;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A1 = (uint)(short)c.A1;
            c.A0 = c.A0 + 3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BF188;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16u;
            if (c.V0 == 0) goto L8;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 36);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A1 = (uint)(short)c.A1;
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BF1D4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L15;
            }
            // After a confirmed hit, S0 is 0 when +12 is positive and 1 otherwise; L12/L13 zero
            // +12 and store minus its magnitude in +8.
            c.V0 = c.S1 & 32768;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            c.S2 = 64u;
            if ((int)c.V0 > 0)
            {
                c.S0 = 0u;
                goto L13;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto L12;
        L8:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            // No hit for direction 2: word +4 is reduced by +12, and +12 is made non-negative. L10
            // then moves it into +8 and zeroes +12.
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4);
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.A1 = mem.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.A0 + 4, c.V0);
            if ((int)c.A1 > 0)
            {
                c.S0 = 1u;
                goto L10;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12, c.V0);
            goto L10;
        L9:
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 14404;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A1 = (uint)(short)c.A1;
            c.A0 = c.A0 - 3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BF290;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16u;
            if (c.V0 == 0) goto L11;
            c.A3 = 0u;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 44);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A1 = (uint)(short)c.A1;
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BF2DC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 32768;
                goto L15;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            c.S2 = 64u;
            if ((int)c.V0 > 0)
            {
                c.S0 = 0u;
                goto L10;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
        L10:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 12);
            mem.WriteU32(c.V0 + 12, 0u);
            mem.WriteU32(c.V0 + 8, c.V1);
            goto L14;
        L11:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            // No hit for direction 3: like L8, but with the S0 values swapped, and L12/L13 store
            // the negated magnitude in +8.
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4);
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.A1 = mem.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.A0 + 4, c.V0);
            if ((int)c.A1 > 0)
            {
                c.S0 = 1u;
                goto L12;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12, c.V0);
        L12:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
        L13:
            mem.WriteU32(c.V1 + 12, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        L14:
            c.V0 = c.S1 & 32768;
        L15:
            if (c.V0 != 0) c.S4 = 4u;
            c.V0 = c.S1 & 4096;
            if (c.V0 != 0) c.S4 = 8u;
            c.V0 = c.S1 & 8192;
            if (c.V0 != 0) c.S4 = 12u;
            c.V0 = c.S1 & 2048;
            if (c.V0 != 0) c.S5 = 32u;
            c.V0 = c.S1 & 16384;
            if (c.V0 != 0) c.S5 = 16u;
            // The result is S0 + S2 + S4 + S5 masked to a byte. For example, direction 0 with a
            // hit, flags 0x8000 and +8 = 5 gives 2 + 64 + 4 = 70, while a first-probe miss with +8
            // = 5 gives 3 + 128 = 131.
            c.V0 = c.S0 + c.S2;
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255;
            // Restores RA and S0–S5 and pops the frame, leaving the result in V0.
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Halfword +44 selects the pass: zero runs the setup at L0, and any other value runs
            // the update.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) goto L0;
            // Update: counter +82 goes up by one and word +4 goes down by 16384 on every call; +86
            // is increased only when the new counter is even.
            c.V0 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4);
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            // Both branches store the same reduced +4; the odd branch at L1 only skips the +86
            // increment.
            if (c.V1 != 0) goto L1;
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 86);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
        L2:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 != 0) goto L3;
            c.A0 = c.S0;
            c.RA = 0x801BF4F0;
            // jal          DestroyEntity_rno0
            DestroyEntity_rno0(c, m);
            goto L3;
        L1:
            mem.WriteU32(c.S0 + 4, c.V0);
            goto L2;
        L0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2640;
            c.RA = 0x801BF434;
            // jal          RNO0_InitializeEntity
            RNO0_InitializeEntity(c, m); // RNO0_InitializeEntity
            // Defaults are +22 = 33136, +84 = 5, +86 = 1 and byte +24 = 48. If any of bits 4–7 of
            // +48 are set, +22 becomes 33173 and byte +24 becomes 16.
            c.V0 = 33136u;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = 48u;
            c.V0 = c.V0 & 240;
            mem.WriteU8(c.S0 + 24, (byte)c.V1);
            if (c.V0 == 0) goto L5;
            c.V0 = 33173u;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
        L5:
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0) goto L7;
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto L8;
        L7:
            c.V0 = c.V0 >> 8;
        L8:
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto L3;
        L3:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_InitializeUnkEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Halfword +44 picks setup (zero) or update; setup increments it at the end, so the
            // next call takes the update path.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) goto L0;
            // Update: A0 still holds the entity when func_801BAAF0 runs. Then the routine at
            // 0x801BA86C gets 0x80180000 + 6692 in A0 and the entity in A1, and a zero V0 from it
            // destroys the entity.
            c.RA = 0x801BF59C;
            func_801BAAF0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6692;
            c.A1 = c.S0;
            c.RA = 0x801BF5AC;
            Dispatcher.Call(c, m, 0x801BA86C);
            if (c.V0 != 0) goto L1;
            c.A0 = c.S0;
            c.RA = 0x801BF5BC;
            // jal          DestroyEntity_rno0
            DestroyEntity_rno0(c, m);
            goto L1;
        L0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2640;
            c.RA = 0x801BF534;
            // jal          RNO0_InitializeEntity
            RNO0_InitializeEntity(c, m); // RNO0_InitializeEntity
            // Setup after RNO0_InitializeEntity: byte +108 = 240, +26 and +28 both get 416, +84 =
            // 8 and +86 = 1, and +36 is raised by 16.
            c.V0 = 240u;
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416u;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            // +22 takes the value of +48 when that is nonzero and 33120 otherwise; both branches
            // store the raised +36 first.
            if (c.V1 == 0) goto L5;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            goto L6;
        L5:
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 33120u;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        L6:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L1;
        L1:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_MakeEntityFromId(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A0 carries the id (kept in S0), A1 the source entity (S2), and A2 the entity to fill
            // (S1).
            c.SP -= 32u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            // The target goes through DestroyEntity_rno0 before any field is written, so the
            // writes below land after whatever that call does to it.
            c.A0 = c.S1;
            c.RA = 0x801BF5F8;
            // jal          DestroyEntity_rno0
            DestroyEntity_rno0(c, m);
            // +38 gets the id, and +40 gets the word at 0x80180000 + 2296 + 4 × (id & 0xFFFF); id
            // 3, for example, reads from 0x80180000 + 2308.
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2296);
            mem.WriteU32(c.S1 + 40, c.V0);
            // Halfwords +2, +6, +90, +36 and +84 are copied from the source, and word +52 is set
            // to 0xCD000000 | 0x2000 = 0xCD002000.
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V1 = 3439329280u;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84);
            c.V1 = c.V1 | 8192;
            mem.WriteU32(c.S1 + 52, c.V1);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22);
            // +22 is copied from the source unless the source's bit 15 is set, in which case the
            // source's +106 is copied instead.
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0) goto L12;
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            goto L11;
        L12:
            c.V0 = mem.ReadU16(c.S2 + 106);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        L11:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Saves RA and S0–S5 in a 48-byte frame, since the loop keeps its state in S registers
            // across calls.
            c.SP -= 48u;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x801BF6BC;
            // jal          Random_rno0
            Random_rno0(c, m); // Random_rno0
            // Two Random_rno0 results are drawn once for all six entities. S4 = first & 3 (0–3),
            // and S3 = (second & 15) × 256 - 2048, which ranges from -2048 to 1792 in steps of
            // 256; a second value of 10 gives 512.
            c.S4 = c.V0 & 3;
            c.RA = 0x801BF6C4;
            // jal          Random_rno0
            Random_rno0(c, m); // Random_rno0
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048;
            // S1 counts iterations 0–5. S2 holds 0x80080000 - 10152, passed in A0 with S2 + 6016
            // in A1 to each RNO0_AllocEntity call, and S5 = 6 is the base for the per-entity byte.
            c.S1 = 0u;
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 10152;
            c.S5 = 6u;
            c.A0 = c.S2;
        L1:
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801BF6EC;
            // jal          RNO0_AllocEntity
            RNO0_AllocEntity(c, m); // RNO0_AllocEntity
            c.S0 = c.V0;
            c.A0 = 2u;
            // A zero V0 means no entity was allocated; that iteration is skipped but still counts
            // toward the six.
            if (c.S0 == 0) goto L2;
            // RNO0_CreateEntityFromEntity gets 2 in A0, the pointer stored at 0x80070000 - 15432
            // in A1, and the new entity in A2.
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.A2 = c.S0;
            c.RA = 0x801BF708;
            // jal          RNO0_CreateEntityFromEntity
            RNO0_CreateEntityFromEntity(c, m); // RNO0_CreateEntityFromEntity
            // Byte +133 gets 6 - i, so successive entities get 6 down to 1. +128 gets the low 16
            // bits of S3 (-2048 is stored as 0xF800), and byte +132 gets S4.
            c.V0 = c.S5 - c.S1;
            mem.WriteU8(c.S0 + 133, (byte)c.V0);
            mem.WriteU16(c.S0 + 128, (ushort)c.S3);
            mem.WriteU8(c.S0 + 132, (byte)c.S4);
        L2:
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) goto L3;
            c.A0 = c.S2;
            goto L1;
        L3:
            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
    }
}
