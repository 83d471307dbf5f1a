/*
 * Per-frame handlers for effect entities and one multi-step object, written as register-level code
 * over CpuContext and a PSMemory view. Each handler gets an entity address in A0 and reads and
 * writes its fields at fixed byte offsets. Each also keeps its own stack frame so RA and
 * callee-saved registers survive the calls it makes. The three effect handlers follow one pattern:
 * a zero step field at +44 means first-frame setup, and each later frame advances a counter at
 * +82, moves +4, bumps +86 on even counts and destroys the entity once a lifetime is passed.
 * RNO4_PlaySfxPositional turns a position into pan and volume before calling a sound routine
 * through a stored address. func_801C96AC steps through states that rewrite halfwords via
 * CopyTileColumns, spawn child entities and set an event byte that makes it remove itself when set
 * up again.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

#pragma warning disable CS0168
#pragma warning disable CS0219
#pragma warning disable CS1701

namespace Recompiled
{
    public static unsafe partial class SoTN_rno4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            // The cast throws if m is not a PSMemory, so every handler here requires that concrete
            // memory type.
            var rdram = (PSMemory)m;

            // RA is saved at SP+16 because the DestroyEntity call below overwrites it; the saved
            // value is restored before returning.
            c.SP -= 24u;
            c.A2 = c.A0;
            rdram.WriteU32(c.SP + 16u, c.RA);
            c.V0 = rdram.ReadU16(c.A2 + 44u);
            // Base draw flags; the first-frame branch ORs in 0x2000, giving 0x0C002000 at +52.
            c.A0 = 0x0C000000u;
            if (c.V0 == 0u)
            {
                // First frame: set up drawing flags, animation and palette.
                c.A0 |= 0x2000u;
                // The byte at +148 times 4 indexes a table of 32-bit words at 0x80181698; a byte
                // of 2 reads 0x801816A0. The word goes to +12 and is subtracted from +4 on every
                // later frame.
                c.V0 = rdram.ReadU8(c.A2 + 148u);
                c.V1 = rdram.ReadU16(c.A2 + 44u);
                c.V0 <<= 2;
                c.At = 0x80180000u + c.V0;
                c.A1 = rdram.ReadU32(c.At + 0x1698u);
                c.V1 += 1u;
                rdram.WriteU32(c.A2 + 52u, c.A0);
                // The halfword at +48 is used unscaled as a byte index into the table at
                // 0x801816B0, and the byte found there seeds +86.
                c.A0 = rdram.ReadU16(c.A2 + 48u);
                c.V0 = 0x8195u;
                rdram.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = 2u;
                rdram.WriteU16(c.A2 + 84u, (ushort)c.V0);
                rdram.WriteU32(c.A2 + 12u, c.A1);
                c.At = 0x80180000u + c.A0;
                c.A0 = rdram.ReadU8(c.At + 0x16B0u);
                c.V0 = 16u;
                rdram.WriteU8(c.A2 + 24u, (byte)c.V0);
                // Step becomes 1, so the setup branch runs only once.
                rdram.WriteU16(c.A2 + 44u, (ushort)c.V1);
                rdram.WriteU16(c.A2 + 86u, (ushort)c.A0);
            }
            else
            {
                // +82 counts update frames and drives both the even-frame step and the lifetime
                // check.
                c.V0 = rdram.ReadU16(c.A2 + 82u);
                c.A0 = rdram.ReadU32(c.A2 + 12u);
                c.V0 += 1u;
                rdram.WriteU16(c.A2 + 82u, (ushort)c.V0);
                c.V0 = rdram.ReadU32(c.A2 + 4u);
                c.V1 = rdram.ReadU16(c.A2 + 82u);
                // 32-bit subtraction that wraps modulo 2^32 rather than saturating.
                c.V0 -= c.A0;
                c.V1 &= 1u;
                rdram.WriteU32(c.A2 + 4u, c.V0);
                // Only even counter values (2, 4, 6…) advance +86, so it moves at half the frame
                // rate.
                if (c.V1 == 0u)
                {
                    c.V0 = rdram.ReadU16(c.A2 + 86u);
                    c.V0 += 1u;
                    rdram.WriteU16(c.A2 + 86u, (ushort)c.V0);
                }

                // Remove the effect once its lifetime has passed.
                c.V0 = rdram.ReadU16(c.A2 + 48u);
                // The counter is sign-extended and compared signed against the unsigned table
                // halfword at 0x801816B4 + (+48)*2; with a table value of 20 the entity is
                // destroyed when the counter reaches 21, since the test is strictly less than.
                c.V1 = (uint)(short)rdram.ReadU16(c.A2 + 82u);
                c.V0 <<= 1;
                c.At = 0x80180000u + c.V0;
                c.V0 = rdram.ReadU16(c.At + 0x16B4u);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.A2;
                    // RA is set to a return address before each call, matching how callees here
                    // use RA.
                    c.RA = 0x801C93B0u;
                    DestroyEntity_rno4(c, m);
                }
            }
            c.RA = rdram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_EntityGreyPuff(CpuContext c, IMemory m)
        {
            var rdram = (PSMemory)m;

            c.SP -= 24u;
            c.A1 = c.A0;
            rdram.WriteU32(c.SP + 16u, c.RA);
            // This read is overwritten at once; the branch below reads the step again.
            c.V0 = rdram.ReadU16(c.A1 + 44u);
            c.V0 = 0x0C000000u;
            if (rdram.ReadU16(c.A1 + 44u) == 0u)
            {
                c.V0 |= 0x2000u;
                rdram.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 0x8195u;
                rdram.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                rdram.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                rdram.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                rdram.WriteU8(c.A1 + 24u, (byte)c.V0);
                // The halfword at +48 picks an entry from two tables: ×2 into halfwords at
                // 0x80181670, copied into both +26 and +28, and ×4 into words at 0x80181680,
                // stored at +12. A value of 1 reads 0x80181672 and 0x80181684.
                c.V0 = rdram.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                rdram.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = rdram.ReadU16(c.A1 + 48u);
                c.V0 <<= 1;
                c.At = 0x80180000u + c.V0;
                c.V0 = rdram.ReadU16(c.At + 0x1670u);
                c.V1 <<= 2;
                rdram.WriteU16(c.A1 + 26u, (ushort)c.V0);
                rdram.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = rdram.ReadU16(c.A1 + 44u);
                c.At = 0x80180000u + c.V1;
                c.V1 = rdram.ReadU32(c.At + 0x1680u);
                c.V0 += 1u;
                rdram.WriteU16(c.A1 + 44u, (ushort)c.V0);
                rdram.WriteU32(c.A1 + 12u, c.V1);
            }
            else
            {
                c.V0 = rdram.ReadU16(c.A1 + 82u);
                c.A0 = rdram.ReadU32(c.A1 + 12u);
                c.V0 += 1u;
                rdram.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V0 = rdram.ReadU32(c.A1 + 4u);
                c.V1 = rdram.ReadU16(c.A1 + 82u);
                c.V0 -= c.A0;
                c.V1 &= 1u;
                rdram.WriteU32(c.A1 + 4u, c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = rdram.ReadU16(c.A1 + 86u);
                    c.V0 += 1u;
                    rdram.WriteU16(c.A1 + 86u, (ushort)c.V0);
                }

                // Destroyed on the first update where the counter is not below 37, i.e. at 37 when
                // it starts from 0.
                c.V0 = (uint)(short)rdram.ReadU16(c.A1 + 82u);
                c.V0 = (int)c.V0 < 37 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801C94A4u;
                    DestroyEntity_rno4(c, m);
                }
            }
            c.RA = rdram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            var rdram = (PSMemory)m;

            c.SP -= 24u;
            // S0 is callee-saved and holds the entity across the RNO4_InitializeEntity call, so it
            // is stored here and restored at the end.
            rdram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            rdram.WriteU32(c.SP + 20u, c.RA);
            c.V0 = rdram.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // A0 carries the descriptor address handed to RNO4_InitializeEntity; the entity
                // itself stays in S0.
                c.A0 = 0x80180AF4u;
                c.RA = 0x801C94E4u;
                RNO4_InitializeEntity(c, m);
                // Defaults; the checks on +48 below may replace +22 and +24.
                c.V0 = 0x8170u;
                rdram.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                rdram.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                rdram.WriteU16(c.S0 + 86u, (ushort)c.V0);

                // Any bit in 0xF0 of +48 switches to 0x8195 and 16; e.g. 0x0510 has 0x10 set, so
                // +22 becomes 0x8195 and +24 becomes 16.
                c.V0 = rdram.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                c.V0 &= 0xF0u;
                rdram.WriteU8(c.S0 + 24u, (byte)c.V1);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8195u;
                    rdram.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 16u;
                    rdram.WriteU8(c.S0 + 24u, (byte)c.V0);
                }

                // A nonzero high byte of +48 replaces +36 and 8 is then added in either case;
                // 0x0510 gives 5 + 8 = 13, while a zero high byte adds 8 to whatever +36 already
                // held.
                c.V0 = rdram.ReadU16(c.S0 + 48u);
                c.V0 = (c.V0 & 0xFF00u) >> 8;
                if (c.V0 != 0u)
                {
                    rdram.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }

                c.V0 = rdram.ReadU16(c.S0 + 36u);
                c.V0 += 8u;
                rdram.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                c.V0 = rdram.ReadU16(c.S0 + 82u);
                c.V0 += 1u;
                rdram.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V0 = rdram.ReadU32(c.S0 + 4u);
                c.V1 = rdram.ReadU16(c.S0 + 82u);
                // Unlike the other two effects, +4 falls by a fixed 0x4000 per frame instead of a
                // per-entity value from +12.
                c.V0 -= 0x4000u;
                c.V1 &= 1u;
                rdram.WriteU32(c.S0 + 4u, c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = rdram.ReadU16(c.S0 + 86u);
                    c.V0 += 1u;
                    rdram.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }

                // Same 37-frame lifetime as RNO4_EntityGreyPuff.
                c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 82u);
                c.V0 = (int)c.V0 < 37 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C95A0u;
                    DestroyEntity_rno4(c, m);
                }
            }
            c.RA = rdram.ReadU32(c.SP + 20u);
            c.S0 = rdram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_PlaySfxPositional(CpuContext c, IMemory m)
        {
            var rdram = (PSMemory)m;

            // The word at 0x8006C3B8 is a pointer; the halfwords at +2 and +6 of what it points to
            // supply the horizontal and vertical positions.
            c.V0 = rdram.ReadU32(0x8006C3B8u);
            c.SP -= 24u;
            rdram.WriteU32(c.SP + 16u, c.RA);

            // Horizontal offset from the screen centre gives the pan.
            c.V0 = (uint)(short)rdram.ReadU16(c.V0 + 2u);
            // A1 = x - 128 is kept for the volume step below. Pan is (|A1| - 32) >> 5, clamped to
            // 0..8 and given the sign of A1. x = 224 gives (96-32)>>5 = 2; x = 0 gives (128-32)>>5
            // = 3, negated to -3; x = 140 gives -20>>5 = -1, clamped to 0.
            c.A1 = c.V0 - 128u;
            c.V0 = (int)c.A1 >= 0 ? c.A1 : 0u - c.A1;
            c.V0 -= 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            // A value of 9 or more becomes 8; a negative value becomes 0.
            if (c.V0 == 0u)
            {
                c.A2 = 8u;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0u;
            }
            if ((int)c.A1 < 0)
            {
                c.A2 = 0u - c.A2;
            }

            // Distance from the centre lowers the volume.
            c.V0 = (int)c.A1 >= 0 ? c.A1 : 0u - c.A1;
            c.V1 = rdram.ReadU32(0x8006C3B8u);
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)rdram.ReadU16(c.V1 + 6u);
            c.V0 -= 128u;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 -= 112u;
            c.V1 = c.A1;
            if ((int)c.V0 > 0)
            {
                c.V1 = c.A1 + c.V0;
            }
            c.V0 = c.V1 << 16;
            if ((int)c.V0 < 0)
            {
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
            }
            // Worked cases: x=224, y=128 gives loss 0 and volume 127; x=400, y=300 gives 176 + 60
            // = 236, halved to 118, volume 9.
            c.V0 = (uint)((int)c.V0 >> 17);

            c.V1 = 127u;
            c.A1 = c.V1 - c.V0;
            // The sound id in A0 is cut to its low 16 bits and sign-extended before the call; 1604
            // is unchanged.
            c.A0 <<= 16;
            // No sound is issued when the computed volume is 0 or less, i.e. when the halved loss
            // is 127 or more.
            if ((int)c.A1 > 0)
            {
                c.A2 <<= 16;
                // The routine address is read from 0x8003C858 and dispatched by Call with A0 = id,
                // A1 = volume, A2 = pan.
                c.V0 = rdram.ReadU32(0x8003C858u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801C969Cu;
                Call(c, m, c.V0);
            }
            c.RA = rdram.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C96AC(CpuContext c, IMemory m)
        {
            var rdram = (PSMemory)m;

            c.SP -= 40u;
            // RA and S0–S3 are saved because this handler makes several calls and keeps the
            // entity, the allocation range and the new child in those registers across them.
            rdram.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            rdram.WriteU32(c.SP + 32u, c.RA);
            rdram.WriteU32(c.SP + 28u, c.S3);
            rdram.WriteU32(c.SP + 24u, c.S2);
            rdram.WriteU32(c.SP + 16u, c.S0);

            c.V1 = rdram.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // Steps 0 and 1 share this branch; step 0 does setup and then falls into the same
            // checks in the same frame.
            if (c.V1 < 2u)
            {
                bool alreadyTriggered = false;
                if (c.V1 == 0u)
                {
                    c.A0 = 0x80180B0Cu;
                    c.RA = 0x801C971Cu;
                    RNO4_InitializeEntity(c, m);
                    // T0 = 44 and A3 = 0 are the start index and loop counter that CopyTileColumns
                    // expects on entry.
                    c.T0 = 44u;
                    c.V0 = 16u;
                    rdram.WriteU8(c.S1 + 70u, (byte)c.V0);
                    rdram.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 2u;
                    c.A3 = 0u;
                    rdram.WriteU16(c.S1 + 60u, (ushort)c.V0);

                    // Pick the tile set matching the event flag.
                    c.V0 = rdram.ReadU8(0x8003BEB6u);
                    c.V1 = 0x801816BCu;
                    c.V0 = 0u < c.V0 ? 1u : 0u;
                    c.V0 = 0u - c.V0;
                    c.V0 &= 36u;
                    c.A2 = c.V0 + c.V1;
                    c.A1 = c.A2 + 4u;

                    // The pointer at 0x800730D8 is reloaded before each of the four halfword
                    // writes into the object it points to.
                    c.V1 = rdram.ReadU32(0x800730D8u);
                    c.V0 = 1022u;
                    rdram.WriteU16(c.V1 + 86u, (ushort)c.V0);
                    c.V1 = rdram.ReadU32(0x800730D8u);
                    c.V0 = 1023u;
                    rdram.WriteU16(c.V1 + 84u, (ushort)c.V0);
                    c.V1 = rdram.ReadU32(0x800730D8u);
                    c.V0 = 1025u;
                    rdram.WriteU16(c.V1 + 54u, (ushort)c.V0);
                    c.V1 = rdram.ReadU32(0x800730D8u);
                    c.V0 = 1026u;
                    rdram.WriteU16(c.V1 + 52u, (ushort)c.V0);

                    CopyTileColumns(c, m, rdram);

                    // The flag is read again after the copy, and a set flag removes the entity in
                    // this same frame.
                    c.V0 = rdram.ReadU8(0x8003BEB6u);
                    alreadyTriggered = c.V0 != 0u;
                }

                if (alreadyTriggered)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801C995Cu;
                    DestroyEntity_rno4(c, m);
                }
                else
                {
                    // In step 1, and in step 0 when the flag is clear, a nonzero byte at +72 plays
                    // sound 1604 and advances to step 2; otherwise the handler waits.
                    c.V0 = rdram.ReadU8(c.S1 + 72u);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 1604u;
                        c.RA = 0x801C9820u;
                        RNO4_PlaySfxPositional(c, m);
                        c.V0 = rdram.ReadU16(c.S1 + 44u);
                        c.V0 += 1u;
                        rdram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // V0 = 3 is the value compared against the step at the else-if below.
                c.V0 = 3u;
                if (c.V1 == 2u)
                {
                    c.T0 = 44u;
                    c.A3 = 0u;
                    // The counter at +132 is incremented and times 12 selects the next source set,
                    // computed as ((n<<1)+n)<<2. If it starts at 0, the first pass reads
                    // 0x801816C8, matching the 12 bytes each CopyTileColumns call consumes.
                    c.V0 = rdram.ReadU32(c.S1 + 132u);
                    c.A0 = 0x801816BCu;
                    c.V0 += 1u;
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V1 <<= 2;
                    c.A2 = c.V1 + c.A0;
                    c.A1 = c.A2 + 4u;
                    rdram.WriteU32(c.S1 + 132u, c.V0);

                    CopyTileColumns(c, m, rdram);

                    // Children are allocated from the range 0x8007D858..0x8007EFD8. S2 and S3 keep
                    // those bounds for the second allocation below.
                    c.S2 = 0x8007D858u;
                    c.A0 = c.S2;
                    c.S3 = c.S2 + 0x1780u;
                    c.A1 = c.S3;
                    c.RA = 0x801C98CCu;
                    RNO4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2u;
                    // A zero result means no slot was found; the child setup is skipped but the
                    // step still advances.
                    if (c.S0 != 0u)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C98E4u;
                        RNO4_CreateEntityFromEntity(c, m);
                        c.V0 = 17u;
                        rdram.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    }

                    // +128 is a 32-frame countdown for step 3, after which the handler returns to
                    // step 1 to wait again.
                    c.V0 = rdram.ReadU16(c.S1 + 44u);
                    c.V1 = 32u;
                    rdram.WriteU32(c.S1 + 128u, c.V1);
                    c.V1 = rdram.ReadU32(c.S1 + 132u);
                    c.V0 += 1u;
                    rdram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = 3u;
                    c.A0 = c.S2;
                    // On the third pass, a second child (tag 19) is spawned, the event byte is
                    // set, routine 202 is called and the entity removes itself.
                    if (c.V1 == c.V0)
                    {
                        c.A1 = c.S3;
                        c.RA = 0x801C9918u;
                        RNO4_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 2u;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801C9930u;
                            RNO4_CreateEntityFromEntity(c, m);
                            c.V0 = 19u;
                            rdram.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        }

                        c.V1 = rdram.ReadU32(0x8003C86Cu);
                        c.V0 = 1u;
                        // 0x80040000 - 0x414A is 0x8003BEB6, the same flag byte read at setup.
                        // Once it is set, a later first frame uses the last tile set and destroys
                        // the entity.
                        c.At = 0x80040000u;
                        rdram.WriteU8(c.At - 0x414Au, (byte)c.V0);
                        c.A0 = 202u;
                        c.RA = 0x801C9954u;
                        Call(c, m, c.V1);

                        c.A0 = c.S1;
                        c.RA = 0x801C995Cu;
                        DestroyEntity_rno4(c, m);
                    }
                }
                else if (c.V1 == c.V0)
                {
                    // Step 3 only counts down; reaching 0 puts the step back to 1.
                    c.V0 = rdram.ReadU32(c.S1 + 128u);
                    c.V0 -= 1u;
                    rdram.WriteU32(c.S1 + 128u, c.V0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                        rdram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    }
                }
            }

            c.RA = rdram.ReadU32(c.SP + 32u);
            c.S3 = rdram.ReadU32(c.SP + 28u);
            c.S2 = rdram.ReadU32(c.SP + 24u);
            c.S1 = rdram.ReadU32(c.SP + 20u);
            c.S0 = rdram.ReadU32(c.SP + 16u);
            c.SP += 40u;
        }

        /// <summary>
        /// Copies six source halfwords into a halfword array whose base pointer is at 0x80073084,
        /// in two passes. Each pass takes three consecutive halfwords from A2, A2+2 and A2+4 and
        /// writes them to indices T0, T0-1 and T0-2 in reverse order; A2 and A1 then move 6 bytes
        /// on. Starting from T0 = 44 the targets are 44, 43, 42, then 28, 27, 26. Callers set A3 =
        /// 0 for exactly two passes and A1 = A2 + 4.
        /// </summary>
        private static void CopyTileColumns(CpuContext c, IMemory m, PSMemory rdram)
        {
            do
            {
                // Polled once per pass so pending interrupts are serviced during the loop.
                Interrupts.Poll(c, m);
                c.A0 = c.T0 << 1;
                c.T0 -= 16u;
                c.A3 += 1u;
                c.V0 = rdram.ReadU32(0x80073084u);
                c.V1 = rdram.ReadU16(c.A2);
                c.A2 += 6u;
                c.V0 = c.A0 + c.V0;
                rdram.WriteU16(c.V0, (ushort)c.V1);
                c.V0 = rdram.ReadU32(0x80073084u);
                c.V1 = rdram.ReadU16(c.A1 - 2u);
                c.V0 = c.A0 + c.V0;
                rdram.WriteU16(c.V0 - 2u, (ushort)c.V1);
                c.V0 = rdram.ReadU32(0x80073084u);
                c.V1 = rdram.ReadU16(c.A1);
                c.A1 += 6u;
                c.A0 += c.V0;
                c.V0 = (int)c.A3 < 2 ? 1u : 0u;
                rdram.WriteU16(c.A0 - 4u, (ushort)c.V1);
            }
            while (c.V0 != 0u);
        }
    }
}
