/*
 * Three entity helpers run on a CpuContext register set and PSMemory, each keeping a stack frame
 * in emulated memory for saved registers and restoring it before returning. The hitbox routine
 * sets up its entity once, picks one of two table entries at 0x80180000 using a byte of the entity
 * 188 bytes before it, and copies that neighbour's fields, destroying itself when the neighbour's
 * halfword at 38 is not 31. The collision routine walks a list of offsets from a global object's
 * position through a dispatched probe, and adjusts the object's halfword at 6 on the first hit.
 * The facing routine writes the inverted low bit of TE2_GetSideToPlayer into that same global
 * object.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.InteropServices;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// The entity pointer arrives in A0 and stays in S0 for the whole call. S0 and RA are saved
        /// at SP+16 and SP+20 and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityFleaArmorAttackHitbox(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            c.SP = c.SP - 24u;
            _.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            _.WriteU32(c.SP + 20u, c.RA);
            c.V0 = _.ReadU16(c.S0 + 44u);
            // A zero halfword at offset 44 sends the entity through TE2_InitializeEntity with the
            // descriptor at 0x80180000+2500, so that setup happens only while the field is still
            // zero.
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2500u;
                c.RA = 2149385340u;
                TE2_InitializeEntity(c, m);
            }
            // Offset -102 is byte 86 of the entity 188 bytes earlier, the same neighbour that A1
            // points at below.
            c.A0 = _.ReadU8(c.S0 - 102u);
            c.V0 = 9u;
            c.V1 = c.A0 & 255u;
            // The index is 0 unless that byte is 9, in which case 9-8 gives 1.
            if (c.V1 != c.V0)
            {
                c.A1 = c.S0 - 188u;
                c.A0 = 0u;
            }
            else
            {
                c.A1 = c.S0 - 188u;
                c.A0 = c.A0 - 8u;
            }
            // The index times 4 is the table stride, so index 1 reads the halfwords at 7312 and
            // 7314 and the bytes at 7320 and 7322.
            c.V1 = c.A0 & 255u;
            c.V1 = c.V1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // Each entry supplies two halfwords to offsets 16 and 18, then two bytes from a
            // parallel run 8 bytes further on to offsets 70 and 71.
            c.V0 = _.ReadU16(c.At + 7308u);
            _.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = _.ReadU16(c.At + 7310u);
            _.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = _.ReadU8(c.At + 7316u);
            _.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = _.ReadU8(c.At + 7318u);
            _.WriteU8(c.S0 + 71u, (byte)c.V0);
            // Offsets 20, 60, 2 and 6 are copied from the neighbour on every call, so these fields
            // always match it.
            c.V0 = _.ReadU16(c.A1 + 20u);
            _.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = _.ReadU16(c.A1 + 60u);
            _.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = _.ReadU16(c.A1 + 2u);
            _.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = _.ReadU16(c.A1 + 6u);
            _.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = _.ReadU16(c.A1 + 38u);
            c.V0 = 31u;
            // Any value other than 31 at the neighbour's offset 38 destroys this entity right
            // after the copy.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149385532u;
                TE2_DestroyEntity(c, m);
            }
            c.RA = _.ReadU32(c.SP + 20u);
            c.S0 = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// A0 points at signed halfword (dx, dy) pairs, and the low 16 bits of A1 give the pair
        /// count. The object is read through the global pointer at 0x80070000-15764.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_CheckFieldCollisionY(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            c.V1 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = _.ReadU32(c.A1 - 15764u);
            c.SP = c.SP - 80u;
            _.WriteU32(c.SP + 76u, c.RA);
            _.WriteU32(c.SP + 72u, c.S4);
            _.WriteU32(c.SP + 68u, c.S3);
            _.WriteU32(c.SP + 64u, c.S2);
            _.WriteU32(c.SP + 60u, c.S1);
            _.WriteU32(c.SP + 56u, c.S0);
            c.V0 = _.ReadU32(c.A1 + 12u);
            // Only an object whose word at offset 12 is negative is probed. Otherwise nothing is
            // read or changed.
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.S1 = _.ReadU16(c.A1 + 2u);
                c.S2 = _.ReadU16(c.A1 + 6u);
                if ((int)c.V0 <= 0)
                {
                    c.S3 = 0u;
                }
                else
                {
                    c.S3 = 0u;
                    c.S4 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = _.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = _.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = _.ReadU32(c.V0 - 14664u);
                        // Offsets accumulate. With position (100, 50) and pairs (4, 0), (0, 8),
                        // the probes go to (104, 50) and then (104, 58).
                        c.A0 = c.S1 + c.A0;
                        c.S1 = c.A0;
                        c.A1 = c.S2 + c.A1;
                        c.S2 = c.A1;
                        c.A0 = c.A0 << 16;
                        c.A1 = c.A1 << 16;
                        c.A0 = (uint)(((int)(c.A0)) >> 16);
                        c.A1 = (uint)(((int)(c.A1)) >> 16);
                        c.RA = 2149385700u;
                        // The probe is a function pointer read from 0x80040000-14664. It is called
                        // with sign-extended x and y, a result buffer at SP+16, and 0.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = _.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 1u;
                        // Bit 0 of the buffer's first word marks a hit. The halfword at buffer
                        // offset 32 (SP+48) is then added to the object's offset 6, and the loop
                        // ends at that first hit.
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            c.V0 = 2147942400u;
                            c.V0 = _.ReadU32(c.V0 - 15764u);
                            c.A0 = _.ReadU16(c.SP + 48u);
                            c.V1 = _.ReadU16(c.V0 + 6u);
                            c.V1 = c.V1 + c.A0;
                            _.WriteU16(c.V0 + 6u, (ushort)c.V1);
                            break;
                        }
                        // The counter is sign-extended to 16 bits before the comparison, the same
                        // width as the count.
                        c.V0 = c.S3 + 1u;
                        c.S3 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)(c.V0)) >> 16);
                        c.V0 = ((int)(c.V0)) < ((int)(c.S4)) ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
            }
            c.RA = _.ReadU32(c.SP + 76u);
            c.S4 = _.ReadU32(c.SP + 72u);
            c.S3 = _.ReadU32(c.SP + 68u);
            c.S2 = _.ReadU32(c.SP + 64u);
            c.S1 = _.ReadU32(c.SP + 60u);
            c.S0 = _.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Stores 1 when TE2_GetSideToPlayer's low bit is 0, and 0 when it is 1, at offset 20 of
        /// the object behind the global pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_UpdateFacingDirection(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            c.SP = c.SP - 24u;
            _.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149385832u;
            TE2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = 2147942400u;
            c.V1 = _.ReadU32(c.V1 - 15764u);
            c.V0 = c.V0 ^ 1u;
            _.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.RA = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
