/*
 * Four per-call entity update routines that work on a register context and emulated memory. Each
 * takes an entity record address in A0, keeps it in a saved register, and branches on a step value
 * stored in the record. The first builds a chain of 52-byte records, alternates two table-driven
 * halfword copy passes every four calls, and lays out 38-wide, 62-tall pieces along that chain.
 * The second moves a 16.16 fixed-point point under a random launch velocity and constant downward
 * acceleration, the third turns an angle and places a point from it with rcos and rsin, and the
 * fourth passes horizontal movement to shared globals while a collision call reports contact. Each
 * saves its callee-saved registers and RA on the emulated stack and restores them on every exit
 * path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Runs one update of the entity whose record address arrives in A0, dispatching on the
        /// halfword step at offset 44. Every step ends in the shared layout tail, except when the
        /// step-0 allocation call returns -1; then the entity is destroyed and the routine returns
        /// at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTransparentWater_no3_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 24 bytes of emulated stack. S0 and RA are saved at SP+16 and SP+20 because
            // S0 holds the entity address across every nested call, and each call below overwrites
            // RA.
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + (uint)20, c.RA);
            // Step 1 jumps to the first copy pass and step 2 to the second. Step 0 falls into
            // initialization, and 3 or higher skips straight to the shared tail.
            c.V1 = mem.ReadU16(c.S0 + (uint)44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                goto C_a0082980_no3;
            }
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto C_a0082b64_no3;
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 255;
                    goto C_a00829bc_no3;
                }
                c.V0 = 255;
                goto C_a0082b64_no3;
            }
            // Step 0 initializes the record from the table at this address, and the halfword at
            // 128 becomes the four-call countdown used by both copy passes.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2780);
            c.RA = 2149290484;
            InitializeEntity_no3(c, m);
            c.A0 = 4;
            c.V0 = 4;
            mem.WriteU16(c.S0 + (uint)128, (ushort)c.V0);
            // Calls the function whose address is stored at this global with A0 = 4 and A1 = 16.
            // Its result is kept as a signed 16-bit index, and -1 means failure.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 16;
            c.RA = 2149290516;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((uint)c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // On -1 the entity is destroyed and control goes to the epilogue, so the tail never
            // touches a chain.
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((uint)c.A0 << 1);
            }
            else
            {
                c.V0 = (uint)((uint)c.A0 << 1);
                c.A0 = c.S0;
                c.RA = 2149290544;
                DestroyEntity_no3(c, m);
                goto C_a0083130_no3;
            }
            // These shifts and adds multiply the index by 52 (2i, 3i, 12i, 13i, 52i), so index 3
            // gives offset 156 into the array whose base is formed next.
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32(c.S0 + (uint)52);
            c.V1 = 8388608;
            // The index is kept at offset 100 and the chain head at offset 124; the tail reads 124
            // on every later call to find the chain.
            mem.WriteU32(c.S0 + (uint)100, c.A0);
            mem.WriteU32(c.S0 + (uint)124, c.A2);
            // Bit 0x800000 is ORed into the flags word at offset 52, and the result is written
            // back on both branches.
            c.V0 = (uint)(c.V0 | c.V1);
            if (c.A2 != 0)
            {
                mem.WriteU32(c.S0 + (uint)52, c.V0);
                c.A1 = 15;
                c.A0 = 24;
                c.V1 = 176;
                c.V0 = 8;
                mem.WriteU16(c.A2 + (uint)26, (ushort)c.A1);
                // Follows the link word at offset 0 of each record, setting halfwords 26, 14, 38
                // and 50 to 15, 24, 176 and 8 until a zero link. The value 8 at 50 matches what
                // the tail gives records it does not lay out.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A2 + (uint)14, (ushort)c.A0);
                    mem.WriteU16(c.A2 + (uint)38, (ushort)c.V1);
                    mem.WriteU16(c.A2 + (uint)50, (ushort)c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0) break;
                    mem.WriteU16(c.A2 + (uint)26, (ushort)c.A1);
                }
            }
            else
            {
                mem.WriteU32(c.S0 + (uint)52, c.V0);
            }
            goto C_a0082b64_no3;
            // Step 1 copies halfwords through a table of 4-byte entries that starts here and ends
            // at an entry whose first byte is 255. If the first byte is already 255, nothing is
            // copied.
            C_a0082980_no3:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 4600);
            c.V1 = mem.ReadU8(c.A0);
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                // A1 is the destination array and A3 = A1 + 1024 the source array. Byte 0 of each
                // entry indexes the destination and byte 2 the source, both scaled by 2, so entry
                // (5, _, 9, _) copies source[9] to destination[5].
                c.A1 = 2147745792;
                c.A1 = (uint)(c.A1 - 16124);
                c.A3 = (uint)(c.A1 + 1024);
                c.A2 = 255;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = mem.ReadU8(c.A0 + 2);
                    c.A0 = (uint)(c.A0 + 4);
                    c.V1 = (uint)((uint)c.V1 << 1);
                    c.V0 = (uint)((uint)c.V0 << 1);
                    c.V0 = (uint)(c.V0 + c.A3);
                    c.V0 = mem.ReadU16(c.V0);
                    c.V1 = (uint)(c.V1 + c.A1);
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                } while (c.V0 != c.A2);
            }
            // Counts down the halfword at 128, and the shift by 16 tests only its low 16 bits.
            // When it reaches zero it is reset to 4 and the step rises to 2, so each pass lasts
            // four calls.
            c.V0 = mem.ReadU16(c.S0 + (uint)128);
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU16(c.S0 + (uint)128, (ushort)c.V0);
            c.V0 = (uint)((uint)c.V0 << 16);
            if (c.V0 != 0)
            {
                c.V1 = 4;
                goto C_a0082b64_no3;
            }
            c.V1 = 4;
            c.V0 = mem.ReadU16(c.S0 + (uint)44);
            mem.WriteU16(c.S0 + (uint)128, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            goto C_a0082b60_no3;
            // Step 2 walks the same table but takes the source index from byte 3. V0 still holds
            // 255 from the dispatch, which serves as the terminator compared here.
            C_a00829bc_no3:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 4600);
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A1 = 2147745792;
                c.A1 = (uint)(c.A1 - 16124);
                c.A3 = (uint)(c.A1 + 1024);
                c.A2 = 255;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = mem.ReadU8(c.A0 + 3);
                    c.A0 = (uint)(c.A0 + 4);
                    c.V1 = (uint)((uint)c.V1 << 1);
                    c.V0 = (uint)((uint)c.V0 << 1);
                    c.V0 = (uint)(c.V0 + c.A3);
                    c.V0 = mem.ReadU16(c.V0);
                    c.V1 = (uint)(c.V1 + c.A1);
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                } while (c.V0 != c.A2);
            }
            // Uses the same four-call countdown, but on expiry the step drops back to 1. The
            // entity therefore alternates between the two passes every four calls.
            c.V0 = mem.ReadU16(c.S0 + (uint)128);
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU16(c.S0 + (uint)128, (ushort)c.V0);
            c.V0 = (uint)((uint)c.V0 << 16);
            if (c.V0 != 0)
            {
                c.V1 = 4;
                goto C_a0082b64_no3;
            }
            c.V1 = 4;
            c.V0 = mem.ReadU16(c.S0 + (uint)44);
            mem.WriteU16(c.S0 + (uint)128, (ushort)c.V1);
            c.V0 = (uint)(c.V0 - 1);
            C_a0082b60_no3:
            mem.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
            // The shared tail calls the routine at a fixed address with A0 = a table address and
            // A1 = the entity, then lays out the chain.
            C_a0082b64_no3:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 4644);
            c.A1 = c.S0;
            c.RA = 2149290952;
            Dispatcher.Call(c, m, 2149338516);
            // The multiply-high by this constant, the shift by 4 and the subtraction of the
            // dividend's sign give A0 divided by 38, truncated toward zero. The shifts after it
            // form 38 times that quotient.
            c.V0 = 1808400384;
            c.A0 = 2147942400;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + (uint)12430);
            c.V0 = (uint)(c.V0 | 6899);
            c.A0 = (uint)(0 - c.A0);
            long mult2_result = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)mult2_result;
            c.HI = (uint)(mult2_result >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = (uint)c.HI;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A3 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)((uint)c.A3 << 2);
            c.V0 = (uint)(c.V0 + c.A3);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V0 = (uint)(c.V0 - c.A3);
            c.V0 = (uint)((uint)c.V0 << 1);
            // A3 becomes the remainder of the negated global halfword modulo 38, with the
            // dividend's sign, so it lies in -37..37. A global value of 50 gives -50 - (-38) =
            // -12.
            c.A3 = (uint)(c.A0 - c.V0);
            c.V0 = mem.ReadU16(c.S0 + (uint)48);
            // When halfword 48 is zero, the starting right edge is that remainder plus 304, which
            // is 292 in the example. Otherwise the sum is discarded and the edge is fixed at 96.
            if (c.V0 == 0)
            {
                c.A3 = (uint)(c.A3 + 240 + 64/*0x40*/);
            }
            else
            {
                c.A3 = (uint)(c.A3 + 240 + 64/*0x40*/);
                c.A3 = 96;
            }
            // The signed halfword at 86 picks a 4-byte entry of the table at this address. Its
            // first two bytes become base values U and V for every laid-out record.
            c.V1 = 2149056512;
            c.V1 = (uint)(c.V1 + 4632);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + (uint)86);
            c.A2 = mem.ReadU32(c.S0 + (uint)124);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + (uint)6);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = mem.ReadU8(c.V1 + (uint)1);
            // While the edge is positive, each record spans from the edge down to edge - 38 and
            // from the top (halfword 6) to top + 62, with bytes U..U+38 and V..V+62. These go into
            // four 12-byte groups at 8, 20, 32 and 44, each an x halfword, a y halfword and two
            // bytes; halfword 50 becomes 51.
            if ((int)c.A3 > 0)
            {
                c.T3 = c.V0;
                c.T2 = (uint)(c.V0 + 38);
                c.A1 = c.V1;
                c.T1 = (uint)(c.V1 + 62);
                c.T0 = c.A0;
                c.V1 = (uint)(c.A0 + 62);
                c.V0 = c.A3;
                // The exit test comes after the link is followed, so the record that takes the
                // edge to zero or below is still written. Starting from 292 that is eight records
                // (292, 254, …, 26 down to -12), and from 96 it is three. The chain is expected to
                // hold at least that many records.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A3 = (uint)(c.A3 - 38);
                    mem.WriteU16(c.A2 + (uint)44, (ushort)c.V0);
                    mem.WriteU16(c.A2 + (uint)20, (ushort)c.V0);
                    c.V0 = c.A3;
                    mem.WriteU16(c.A2 + (uint)32, (ushort)c.V0);
                    mem.WriteU16(c.A2 + (uint)8, (ushort)c.V0);
                    c.V0 = 51;
                    mem.WriteU8(c.A2 + (uint)36, (byte)c.T3);
                    mem.WriteU8(c.A2 + (uint)12, (byte)c.T3);
                    mem.WriteU8(c.A2 + (uint)48, (byte)c.T2);
                    mem.WriteU8(c.A2 + (uint)24, (byte)c.T2);
                    mem.WriteU8(c.A2 + (uint)25, (byte)c.A1);
                    mem.WriteU8(c.A2 + (uint)13, (byte)c.A1);
                    mem.WriteU8(c.A2 + (uint)49, (byte)c.T1);
                    mem.WriteU8(c.A2 + (uint)37, (byte)c.T1);
                    mem.WriteU16(c.A2 + (uint)22, (ushort)c.T0);
                    mem.WriteU16(c.A2 + (uint)10, (ushort)c.T0);
                    mem.WriteU16(c.A2 + (uint)46, (ushort)c.V1);
                    mem.WriteU16(c.A2 + (uint)34, (ushort)c.V1);
                    mem.WriteU16(c.A2 + (uint)50, (ushort)c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                    if ((int)c.A3 <= 0) break;
                    c.V0 = c.A3;
                }
                c.V0 = c.A3;
            }
            // Every record after the last laid-out one, to the end of the chain, gets halfword 50
            // = 8.
            if (c.A2 != 0)
            {
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A2 + (uint)50, (ushort)c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
            else
            {
                c.V0 = 8;
            }
            // The epilogue restores RA and S0 and releases the 24-byte frame; the -1 failure path
            // also joins here.
            C_a0083130_no3:
            c.RA = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Updates a point according to the step byte at 43. Steps 0 and 4 or higher do nothing, 1
        /// launches and then moves in the same call, 2 moves, and 3 stores 8 at halfword 50 and
        /// clears the step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoorCascadePhysics_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + (uint)20, c.RA);
            c.V1 = mem.ReadU8(c.S0 + (uint)43);
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 3 ? 1u : 0u;
                goto C_a00a464c_no3;
            }
            c.V0 = c.V1 < 3 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 1;
                if (c.V1 == c.V0) goto C_a00a4510_no3;
            }
            else
            {
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.V0 = 8;
                    goto C_a00a45cc_no3;
                }
                c.V0 = 8;
            }
            goto C_a00a4668_no3;
            // Step 1 masks a random value to 0..15 and subtracts 8, giving a horizontal offset of
            // -8..7. That offset is added to halfword 2 of the record this global points to, the
            // vertical integer becomes 156, and both fraction halfwords are cleared.
            C_a00a4510_no3:
            c.RA = 2149291332;
            Random_no3(c, m);
            c.V0 = c.V0 & 15;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A1 = (uint)(c.V0 - 8);
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = 156;
            mem.WriteU16(c.S0 + (uint)10, (ushort)c.V0);
            mem.WriteU16(c.S0 + (uint)20, 0);
            mem.WriteU16(c.S0 + (uint)22, 0);
            c.V1 = (uint)(c.V1 + c.A1);
            // An offset of 1..7 gets a horizontal velocity of a fresh random value times 64, and
            // an offset of -8..0 gets the negated product. The velocity's sign therefore follows
            // the offset's sign.
            if ((int)c.A1 <= 0)
            {
                mem.WriteU16(c.S0 + (uint)8, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + (uint)8, (ushort)c.V1);
                c.RA = 2149291388;
                Random_no3(c, m);
                c.V0 = (uint)((uint)c.V0 << 6);
                goto C_a00a4598_no3;
            }
            c.RA = 2149291404;
            Random_no3(c, m);
            c.V0 = (uint)(0 - c.V0);
            c.V0 = (uint)((uint)c.V0 << 6);
            C_a00a4598_no3:
            mem.WriteU32(c.S0 + (uint)44, c.V0);
            // The vertical velocity is a random value times 256 plus -262144. With a random value
            // of 64 this gives -245760, which is -3.75 in 16.16.
            c.RA = 2149291420;
            Random_no3(c, m);
            c.V0 = (uint)((uint)c.V0 << 8);
            c.V1 = 4294705152;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32(c.S0 + (uint)32, c.V0);
            // Sets halfword 50 to 2 and the step to 2, then falls into the motion code, so the
            // first move happens in the launch call.
            c.V0 = mem.ReadU8(c.S0 + (uint)43);
            c.V1 = 2;
            mem.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU8(c.S0 + (uint)43, (byte)c.V0);
            goto C_a00a464c_no3;
            // Step 3 stores the 8 left in V0 at halfword 50 and clears the step byte, so later
            // calls do nothing until the step is changed elsewhere.
            C_a00a45cc_no3:
            mem.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
            mem.WriteU8(c.S0 + (uint)43, (byte)0);
            goto C_a00a4668_no3;
            // Joins integer halfwords 8 and 10 with fraction halfwords 20 and 22 into 16.16
            // values, and adds velocity words 44 and 32. The sums are then split back into high
            // and low halves.
            C_a00a464c_no3:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + (uint)8);
            c.V1 = mem.ReadU16(c.S0 + (uint)20);
            c.A0 = mem.ReadU32(c.S0 + (uint)32);
            c.V0 = (uint)((uint)c.V0 << 16);
            c.A1 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + (uint)10);
            c.V0 = mem.ReadU16(c.S0 + (uint)22);
            c.V1 = (uint)((uint)c.V1 << 16);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 + c.A0);
            c.V0 = mem.ReadU32(c.S0 + (uint)44);
            c.A0 = mem.ReadU32(c.S0 + (uint)32);
            mem.WriteU16(c.S0 + (uint)22, (ushort)c.V1);
            c.A1 = (uint)(c.A1 + c.V0);
            c.V0 = (uint)((int)c.A1 >> 16);
            mem.WriteU16(c.S0 + (uint)8, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 >> 16);
            // Gravity of 16384 (0.25) is added only after the old velocity has moved the point.
            // Once the new value exceeds 393216 (6.0), the step becomes 3; from -245760 that takes
            // 40 calls, counting the launch call.
            c.A0 = (uint)(c.A0 + 16384);
            mem.WriteU16(c.S0 + (uint)10, (ushort)c.V0);
            c.V0 = 393216;
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1u : 0u);
            mem.WriteU16(c.S0 + (uint)20, (ushort)c.A1);
            if (c.V0 == 0)
            {
                mem.WriteU32(c.S0 + (uint)32, c.A0);
            }
            else
            {
                mem.WriteU32(c.S0 + (uint)32, c.A0);
                c.V0 = mem.ReadU8(c.S0 + (uint)43);
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU8(c.S0 + (uint)43, (byte)c.V0);
            }
            C_a00a4668_no3:
            c.RA = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Keeps an angle at halfword 30 and places a point at words 188 and 192. Step 0
        /// initializes and falls into step 1, step 1 turns the angle, and any other step only
        /// recomputes the point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernDoorLever_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame saves S0, S1, S2 and RA. S2 holds the record for the whole
            // routine, while S1 and S0 carry base positions across the rcos and rsin calls.
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32(c.SP + (uint)24, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + (uint)28, c.RA);
            mem.WriteU32(c.SP + (uint)20, c.S1);
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.V1 = mem.ReadU16(c.S2 + (uint)44);
            if (c.V1 != 0)
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto C_aaad50_no3;
                goto C_aaad44_no3;
            }
            else
            {
                c.V0 = 1;
            }
            // Initialization sets halfword 86 to 18, the angle to -512 (the constant's low 16
            // bits) and bit 4 of byte 25. It then calls CreateEntityFromEntity with A0 = 30, A1 =
            // this record and A2 = the address of word 188.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2840);
            c.RA = 2149291672;
            InitializeEntity_no3(c, m);
            c.A0 = 30;
            c.V0 = 18;
            c.V1 = 4294966784;
            c.A1 = c.S2;
            mem.WriteU16(c.S2 + (uint)86, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S2 + (uint)25);
            c.A2 = (uint)(c.S2 + 188);
            mem.WriteU16(c.S2 + (uint)30, (ushort)c.V1);
            c.V0 = (uint)(c.V0 | 4);
            mem.WriteU8(c.S2 + (uint)25, (byte)c.V0);
            c.RA = 2149291716;
            CreateEntityFromEntity_no3(c, m);
            // If the global flag byte is already set, the angle starts at 0 instead of -512.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU8(c.V0 - 16868);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S2 + (uint)30, 0);
            }
            C_aaad44_no3:
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S2 + (uint)320);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + (uint)30);
                c.V0 = (uint)(c.V0 + 4);
                mem.WriteU16(c.S2 + (uint)30, (ushort)c.V0);
                // The shift makes the test treat the angle as signed 16-bit. Once it passes 0 it
                // is clamped back to 0, which from -512 happens on the 129th turning call. At the
                // clamp, the function at the global address is called with 1653 only if the flag
                // is 0, and the flag is then set to 1 either way.
                c.V0 = (uint)((uint)c.V0 << 16);
                if ((int)c.V0 > 0)
                {
                    c.S0 = 2147745792;
                    c.S0 = (uint)(c.S0 - 16868);
                    mem.WriteU16(c.S2 + (uint)30, 0);
                    c.V0 = mem.ReadU8(c.S0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1653;
                        c.RA = 2149291832;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1;
                    }
                    mem.WriteU8(c.S0, (byte)c.V0);
                }
                else
                {
                    // While the angle is still at or below zero, the same function is called with
                    // 1653 whenever the low four bits of this global word are zero, that is, once
                    // per 16 of its values.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 13928);
                    c.V0 = c.V0 & 15;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1653;
                        c.RA = 2149291888;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
            }
            // Sets word 188 to word 0 + rcos(angle) × 640 and word 192 to word 4 + rsin(angle) ×
            // 640. The factor 640 comes from (v × 4 + v) << 7.
            C_aaad50_no3:
            c.S1 = mem.ReadU32(c.S2);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + (uint)30);
            c.S0 = mem.ReadU32(c.S2 + (uint)4);
            c.RA = 2149291908;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)((uint)c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((uint)c.V1 << 7);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + (uint)30);
            c.S1 = (uint)(c.S1 + c.V1);
            c.RA = 2149291932;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)((uint)c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((uint)c.V1 << 7);
            c.S0 = (uint)(c.S0 + c.V1);
            mem.WriteU32(c.S2 + (uint)188, c.S1);
            mem.WriteU32(c.S2 + (uint)192, c.S0);
            // Restores the four saved registers and releases the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + (uint)28);
            c.S2 = mem.ReadU32(c.SP + (uint)24);
            c.S1 = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Passes this record's horizontal movement to shared globals while a collision call
        /// reports contact. Step 0 initializes and falls into step 1, step 1 checks, and other
        /// steps return with no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernDoorPlatform_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + (uint)20, c.RA);
            c.V1 = mem.ReadU16(c.S0 + (uint)44);
            if (c.V1 != 0)
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                    goto C_aaaea4_no3;
                }
                c.A0 = c.S0;
                goto C_aaaed8_no3;
            }
            else
            {
                c.V0 = 1;
            }
            // Uses the same init table address as the lever routine and sets halfword 86 to 17.
            // Word 0 is copied to 136 so the first check sees no movement.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2840);
            c.RA = 2149292048;
            InitializeEntity_no3(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU32(c.S0);
            c.V1 = 17;
            mem.WriteU16(c.S0 + (uint)86, (ushort)c.V1);
            mem.WriteU32(c.S0 + (uint)136, c.V0);
            mem.WriteU32(c.S0 + (uint)136, c.A0);
            c.A0 = c.S0;
            // Calls GetPlayerCollisionWith with the record and 6, 5, 4, and stores the result's
            // low byte at 132 whether it is zero or not.
            C_aaaea4_no3:
            c.A1 = 6;
            c.A2 = 5;
            c.A3 = 4;
            c.RA = 2149292092;
            GetPlayerCollisionWith_no3(c, m);
            if (c.V0 == 0)
            {
                mem.WriteU8(c.S0 + (uint)132, (byte)c.V0);
            }
            else
            {
                // On contact, the delta is the signed halfword at 2 minus the one at 138; these
                // lie inside word 0 and its saved copy at 136. The delta is added to the global
                // halfword at +13274 and the one at +13278 is incremented, so a move from 100 to
                // 103 adds 3.
                mem.WriteU8(c.S0 + (uint)132, (byte)c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + (uint)2);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + (uint)138);
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 13278);
                c.A0 = (uint)(c.A0 - c.V0);
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13274);
                c.V1 = (uint)(c.V1 + 1);
                c.At = 2147942400;
                mem.WriteU16(c.At + 13278, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.At = 2147942400;
                mem.WriteU16(c.At + 13274, (ushort)c.V0);
            }
            // Words 0 and 4 are saved to 136 and 140 on every step-1 call, contact or not, so each
            // delta covers exactly one call.
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU32(c.S0 + (uint)4);
            mem.WriteU32(c.S0 + (uint)136, c.V0);
            mem.WriteU32(c.S0 + (uint)140, c.V1);
            // The epilogue restores RA and S0; steps other than 0 and 1 come straight here.
            C_aaaed8_no3:
            c.RA = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = (uint)(c.SP + 24);
        }
    }
}
