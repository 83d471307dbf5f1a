/*
 * Five entity routines that share one register-style convention: arguments arrive in A0–A2,
 * results leave in V0, and each routine saves the S registers and RA it uses in a stack frame and
 * restores them before returning. UnkCollisionFunc4_rwrp moves an entity and then probes for
 * collision in one of four directions chosen by A0 & 3. It calls a routine through a function
 * pointer read from memory, adjusts the coordinates and the words at +8 and +12 of the record
 * reached through a pointer in a fixed global word (called P below), and returns a packed byte.
 * EntityIntenseExplosion_rwrp and InitializeUnkEntity_rwrp are per-call update steps: each sets up
 * its entity when the u16 at +44 is zero and otherwise advances it until it calls
 * DestroyEntity_rwrp. MakeEntityFromId_rwrp fills a destination entity from a source entity and
 * from a table indexed by id, and MakeExplosions_rwrp allocates up to six entities created from
 * the same global record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rwrp {

        /// <summary>
        /// Takes an entity pointer in A0 and returns the packed byte in V0. The 88-byte frame keeps
        /// S0–S5 and RA at SP+56..80, and SP+16..55 is the result buffer that each collision probe
        /// fills through A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void UnkCollisionFunc4_rwrp(CpuContext c, IMemory m) {
            // The method requires m to be a PSMemory; any other IMemory makes this cast throw
            // InvalidCastException.
            PSMemory ram = (PSMemory)m;
            c.SP = (uint)(c.SP-88);
            ram.WriteU32((uint)(c.SP+56), (uint)c.S0);
            // A0 is copied into S0 before MoveEntity_rwrp because S0 survives the call; only the
            // low two bits of this value are used afterwards.
            c.S0 = (uint)c.A0;
            ram.WriteU32((uint)(c.SP+80), (uint)c.RA);
            ram.WriteU32((uint)(c.SP+76), (uint)c.S5);
            ram.WriteU32((uint)(c.SP+72), (uint)c.S4);
            ram.WriteU32((uint)(c.SP+68), (uint)c.S3);
            ram.WriteU32((uint)(c.SP+64), (uint)c.S2);
            ram.WriteU32((uint)(c.SP+60), (uint)c.S1);
            c.RA = 2149129456u;
            MoveEntity_rwrp(c, m);
            // S1, S2, S4 and S5 start at zero because the final sum and the flag tests read them
            // whether or not a probe path sets them.
            c.S2 = (uint)0;
            c.S4 = (uint)0;
            c.S5 = (uint)0;
            c.S0 = (uint)(c.S0&3);
            c.V1 = (uint)(c.S0&255);
            c.V0 = (uint)1;
            // The direction code 0–3 in S0 picks the path: 1 falls through to the block after this
            // if/else, 0 goes to caseDown, 2 to caseRight and 3 to caseLeft.
            if (c.V1 == c.V0) {
                c.S1 = (uint)0;
            } else {
                c.S1 = (uint)0;
                c.V0 = (uint)((int)c.V1<2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A2 = (uint)(c.SP+16);
                        goto caseDown;
                    }
                    c.A2 = (uint)(c.SP+16);
                    c.V0 = (uint)(c.S1&32768);
                    goto applyFlags;
                }
                c.V0 = (uint)2;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)3;
                    goto caseRight;
                }
                c.V0 = (uint)3;
                if (c.V1 == c.V0) {
                    c.A2 = (uint)(c.SP+16);
                    goto caseLeft;
                }
                c.A2 = (uint)(c.SP+16);
                c.V0 = (uint)(c.S1&32768);
                goto applyFlags;
            // Direction 0 probes three units past the u16 at P+6. The raised value is written back
            // to the record before the probe, so that change stays even when nothing is hit.
            caseDown:
                c.A3 = (uint)0;
                c.V0 = (uint)2147942400u;
                c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
                // S3 keeps the address of the probe's function pointer so the second probe after a
                // hit can call the same routine; the pointer itself is re-read from memory at each
                // call.
                c.S3 = (uint)2147745792u;
                c.S3 = (uint)(c.S3-0x3844);
                c.A1 = (uint)ram.ReadU16((uint)(c.V0+6));
                c.A0 = (uint)(short)ram.ReadU16((uint)(c.V0+2));
                c.A1 = (uint)(c.A1+3);
                ram.WriteU16((uint)(c.V0+6), (ushort)c.A1);
                c.A1 = (uint)(c.A1<<16);
                c.V0 = (uint)ram.ReadU32((uint)(c.S3));
                // Shifting left and then arithmetic-right by 16 sign-extends the low half, so an
                // updated coordinate of 0xFFFF is passed as -1.
                c.A1 = (uint)((int)c.A1>>16);
                c.RA = 2149129600u;
                // Probe call: A0 and A1 are the coordinates, A2 points at the SP+16 buffer and A3
                // is zero. A zero word at SP+16 afterwards counts as no hit.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
                if (c.V0 == 0) {
                    c.A2 = (uint)(c.SP+16);
                } else {
                    c.A2 = (uint)(c.SP+16);
                    c.A3 = (uint)0;
                    c.V0 = (uint)2147942400u;
                    c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
                    // On a hit, S1 keeps the u16 flags at SP+16 for the final step, and the u16 at
                    // SP+40 is added to P+6. The second probe then uses that sum minus 4.
                    c.S1 = (uint)ram.ReadU16((uint)(c.SP+16));
                    c.V1 = (uint)ram.ReadU16((uint)(c.SP+40));
                    c.A1 = (uint)ram.ReadU16((uint)(c.V0+6));
                    c.A0 = (uint)(short)ram.ReadU16((uint)(c.V0+2));
                    c.A1 = (uint)(c.A1+c.V1);
                    ram.WriteU16((uint)(c.V0+6), (ushort)c.A1);
                    c.A1 = (uint)(c.A1-4);
                    c.A1 = (uint)(c.A1<<16);
                    c.V0 = (uint)ram.ReadU32((uint)(c.S3));
                    c.A1 = (uint)((int)c.A1>>16);
                    c.RA = 2149129676u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
                    // Only bit 1 of the second probe's result decides whether the words at P+8 and
                    // P+12 are rewritten. When that bit is clear, S2 stays 0 and S0 keeps the
                    // direction code.
                    c.V0 = (uint)(c.V0&2);
                    if (c.V0 == 0) {
                        c.V0 = (uint)(c.S1&32768);
                        goto applyFlags;
                    }
                    c.V0 = (uint)(c.S1&32768);
                    c.V1 = (uint)2147942400u;
                    c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
                    c.V0 = (uint)ram.ReadU32((uint)(c.V1+8));
                    // With a positive word v at P+8, S0 becomes 2 and reverseVerticalStore writes
                    // -v to P+12. Otherwise S0 becomes 3, P+8 is negated, and reverseVertical
                    // re-reads it. Either way P+12 ends as -|v| and P+8 as 0: v = -5 gives 5 at
                    // P+8 first, then -5 at P+12.
                    if ((int)c.V0 <= 0) {
                        c.S2 = (uint)64;
                    } else {
                        c.S2 = (uint)64;
                        c.S0 = (uint)2;
                        goto reverseVerticalStore;
                    }
                    c.S0 = (uint)3;
                    c.V0 = (uint)0 - c.V0;
                    ram.WriteU32((uint)(c.V1+8), (uint)c.V0);
                    goto reverseVertical;
                }
                // First probe missed: S2 becomes 128 and the word at P+8 is subtracted from the
                // word at P. A positive v gives S0 = 3; otherwise S0 = 2 and v is negated.
                // stopVertical then leaves |v| at P+12.
                c.A0 = (uint)2147942400u;
                c.A0 = (uint)ram.ReadU32((uint)(c.A0 - 15432));
                c.S2 = (uint)128;
                c.V0 = (uint)ram.ReadU32((uint)(c.A0));
                c.V1 = (uint)ram.ReadU32((uint)(c.A0+8));
                c.A1 = (uint)ram.ReadU32((uint)(c.A0+8));
                c.V0 = (uint)(c.V0-c.V1);
                if ((int)c.A1 <= 0) {
                    ram.WriteU32((uint)(c.A0), (uint)c.V0);
                } else {
                    ram.WriteU32((uint)(c.A0), (uint)c.V0);
                    c.S0 = (uint)3;
                    goto stopVertical;
                }
                c.S0 = (uint)2;
                c.V0 = (uint)0 - c.A1;
                ram.WriteU32((uint)(c.A0+8), (uint)c.V0);
                goto stopVertical;
            }
            // Direction 1 mirrors direction 0. The probe goes three units before the u16 at P+6,
            // and on a hit the second probe adds the u16 at SP+48 and then 4.
            c.A2 = (uint)(c.SP+16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.S3 = (uint)2147745792u;
            c.S3 = (uint)(c.S3-0x3844);
            c.A1 = (uint)ram.ReadU16((uint)(c.V0+6));
            c.A0 = (uint)(short)ram.ReadU16((uint)(c.V0+2));
            c.A1 = (uint)(c.A1-3);
            ram.WriteU16((uint)(c.V0+6), (ushort)c.A1);
            c.A1 = (uint)(c.A1<<16);
            c.V0 = (uint)ram.ReadU32((uint)(c.S3));
            c.A1 = (uint)((int)c.A1>>16);
            c.RA = 2149129868u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP+16);
                goto upNoHit;
            }
            c.A2 = (uint)(c.SP+16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.S1 = (uint)ram.ReadU16((uint)(c.SP+16));
            c.V1 = (uint)ram.ReadU16((uint)(c.SP+48));
            c.A1 = (uint)ram.ReadU16((uint)(c.V0+6));
            c.A0 = (uint)(short)ram.ReadU16((uint)(c.V0+2));
            c.A1 = (uint)(c.A1+c.V1);
            ram.WriteU16((uint)(c.V0+6), (ushort)c.A1);
            c.A1 = (uint)(c.A1+4);
            c.A1 = (uint)(c.A1<<16);
            c.V0 = (uint)ram.ReadU32((uint)(c.S3));
            c.A1 = (uint)((int)c.A1>>16);
            c.RA = 2149129944u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.V0 = (uint)(c.V0&2);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&32768);
                goto applyFlags;
            }
            c.V0 = (uint)(c.S1&32768);
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)ram.ReadU32((uint)(c.V1+8));
            // Hit with bit 1 set: S2 becomes 64. A positive v gives S0 = 2 and is moved unchanged;
            // otherwise S0 = 3 and v is negated first. stopVertical therefore leaves |v| at P+12
            // and 0 at P+8.
            if ((int)c.V0 <= 0) {
                c.S2 = (uint)64;
            } else {
                c.S2 = (uint)64;
                c.S0 = (uint)2;
                goto stopVertical;
            }
            c.S0 = (uint)3;
            c.V0 = (uint)0 - c.V0;
            ram.WriteU32((uint)(c.V1+8), (uint)c.V0);
        // Moves the word at P+8 into P+12 and clears P+8. Every path that reaches this label has
        // already set S0 and S2.
        stopVertical:
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.V1 = (uint)ram.ReadU32((uint)(c.V0+8));
            ram.WriteU32((uint)(c.V0+8), (uint)0);
            ram.WriteU32((uint)(c.V0+12), (uint)c.V1);
            goto collectFlags;
        // Same as the direction 0 miss step: S2 becomes 128 and the word at P is reduced by the
        // word at P+8. The signed value then goes to reverseVertical instead, so P+12 ends as
        // -|v|; for example v = 7 gives S0 = 3 and P+12 = -7.
        upNoHit:
            c.A0 = (uint)2147942400u;
            c.A0 = (uint)ram.ReadU32((uint)(c.A0 - 15432));
            c.S2 = (uint)128;
            c.V0 = (uint)ram.ReadU32((uint)(c.A0));
            c.V1 = (uint)ram.ReadU32((uint)(c.A0+8));
            c.A1 = (uint)ram.ReadU32((uint)(c.A0+8));
            c.V0 = (uint)(c.V0-c.V1);
            if ((int)c.A1 <= 0) {
                ram.WriteU32((uint)(c.A0), (uint)c.V0);
            } else {
                ram.WriteU32((uint)(c.A0), (uint)c.V0);
                c.S0 = (uint)3;
                goto reverseVertical;
            }
            c.S0 = (uint)2;
            c.V0 = (uint)0 - c.A1;
            ram.WriteU32((uint)(c.A0+8), (uint)c.V0);
        // Reloads P into V1 and v from P+8. Entering at reverseVerticalStore instead requires V1 =
        // P and V0 = v already, as the direction 0 hit path sets them.
        reverseVertical:
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)ram.ReadU32((uint)(c.V1+8));
        // Clears P+8 and stores the negated value in P+12.
        reverseVerticalStore:
            ram.WriteU32((uint)(c.V1+8), (uint)0);
            c.V0 = (uint)0 - c.V0;
            ram.WriteU32((uint)(c.V1+12), (uint)c.V0);
            goto collectFlags;
        // Direction 2 probes on the other axis. The u16 at P+2 is raised by 3 and written back,
        // and the u16 at P+6 is passed signed in A1. On a hit, the second probe adds the u16 at
        // SP+36 and subtracts 4.
        caseRight:
            c.A2 = (uint)(c.SP+16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.S3 = (uint)2147745792u;
            c.S3 = (uint)(c.S3-0x3844);
            c.A0 = (uint)ram.ReadU16((uint)(c.V0+2));
            c.A1 = (uint)(short)ram.ReadU16((uint)(c.V0+6));
            c.A0 = (uint)(c.A0+3);
            ram.WriteU16((uint)(c.V0+2), (ushort)c.A0);
            c.A0 = (uint)(c.A0<<16);
            c.V0 = (uint)ram.ReadU32((uint)(c.S3));
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 2149130188u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP+16);
            } else {
                c.A2 = (uint)(c.SP+16);
                c.A3 = (uint)0;
                c.V0 = (uint)2147942400u;
                c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
                c.S1 = (uint)ram.ReadU16((uint)(c.SP+16));
                c.V1 = (uint)ram.ReadU16((uint)(c.SP+36));
                c.A0 = (uint)ram.ReadU16((uint)(c.V0+2));
                c.A1 = (uint)(short)ram.ReadU16((uint)(c.V0+6));
                c.A0 = (uint)(c.A0+c.V1);
                ram.WriteU16((uint)(c.V0+2), (ushort)c.A0);
                c.A0 = (uint)(c.A0-4);
                c.A0 = (uint)(c.A0<<16);
                c.V0 = (uint)ram.ReadU32((uint)(c.S3));
                c.A0 = (uint)((int)c.A0>>16);
                c.RA = 2149130264u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
                // The horizontal paths test bit 0 of the second result instead of bit 1, and they
                // move values from P+12 into P+8 rather than from P+8 into P+12.
                c.V0 = (uint)(c.V0&1);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.S1&32768);
                    goto applyFlags;
                }
                c.V0 = (uint)(c.S1&32768);
                c.V1 = (uint)2147942400u;
                c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
                c.V0 = (uint)ram.ReadU32((uint)(c.V1+12));
                // A positive word w at P+12 gives S0 = 0, and reverseHorizontalStore leaves -w at
                // P+8. Otherwise S0 = 1, w is negated, and reverseHorizontal negates it back into
                // P+8. In both cases P+8 ends as -|w| and P+12 as 0.
                if ((int)c.V0 <= 0) {
                    c.S2 = (uint)64;
                } else {
                    c.S2 = (uint)64;
                    c.S0 = (uint)0;
                    goto reverseHorizontalStore;
                }
                c.S0 = (uint)1;
                c.V0 = (uint)0 - c.V0;
                ram.WriteU32((uint)(c.V1+12), (uint)c.V0);
                goto reverseHorizontal;
            }
            // No hit going right: S2 becomes 128 and the word at P+12 is subtracted from the word
            // at P+4. A positive w gives S0 = 1; otherwise S0 = 0 and w is negated. stopHorizontal
            // then leaves |w| at P+8.
            c.A0 = (uint)2147942400u;
            c.A0 = (uint)ram.ReadU32((uint)(c.A0 - 15432));
            c.S2 = (uint)128;
            c.V0 = (uint)ram.ReadU32((uint)(c.A0+4));
            c.V1 = (uint)ram.ReadU32((uint)(c.A0+12));
            c.A1 = (uint)ram.ReadU32((uint)(c.A0+12));
            c.V0 = (uint)(c.V0-c.V1);
            if ((int)c.A1 <= 0) {
                ram.WriteU32((uint)(c.A0+4), (uint)c.V0);
            } else {
                ram.WriteU32((uint)(c.A0+4), (uint)c.V0);
                c.S0 = (uint)1;
                goto stopHorizontal;
            }
            c.S0 = (uint)0;
            c.V0 = (uint)0 - c.A1;
            ram.WriteU32((uint)(c.A0+12), (uint)c.V0);
            goto stopHorizontal;
        // Direction 3 probes three units before the u16 at P+2. On a hit, the second probe adds
        // the u16 at SP+44 and then 4.
        caseLeft:
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.S3 = (uint)2147745792u;
            c.S3 = (uint)(c.S3-0x3844);
            c.A0 = (uint)ram.ReadU16((uint)(c.V0+2));
            c.A1 = (uint)(short)ram.ReadU16((uint)(c.V0+6));
            c.A0 = (uint)(c.A0-3);
            ram.WriteU16((uint)(c.V0+2), (ushort)c.A0);
            c.A0 = (uint)(c.A0<<16);
            c.V0 = (uint)ram.ReadU32((uint)(c.S3));
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 2149130452u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
            if (c.V0 == 0) {
                c.A2 = (uint)(c.SP+16);
                goto leftNoHit;
            }
            c.A2 = (uint)(c.SP+16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.S1 = (uint)ram.ReadU16((uint)(c.SP+16));
            c.V1 = (uint)ram.ReadU16((uint)(c.SP+44));
            c.A0 = (uint)ram.ReadU16((uint)(c.V0+2));
            c.A1 = (uint)(short)ram.ReadU16((uint)(c.V0+6));
            c.A0 = (uint)(c.A0+c.V1);
            ram.WriteU16((uint)(c.V0+2), (ushort)c.A0);
            c.A0 = (uint)(c.A0+4);
            c.A0 = (uint)(c.A0<<16);
            c.V0 = (uint)ram.ReadU32((uint)(c.S3));
            c.A0 = (uint)((int)c.A0>>16);
            c.RA = 2149130528u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.V0 = (uint)(c.V0&1);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&32768);
                goto applyFlags;
            }
            c.V0 = (uint)(c.S1&32768);
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)ram.ReadU32((uint)(c.V1+12));
            // Here a positive w gives S0 = 0 and goes straight to stopHorizontal; otherwise S0 = 1
            // and w is negated first. P+8 therefore ends as |w|, the opposite sign from the
            // direction 2 hit path.
            if ((int)c.V0 <= 0) {
                c.S2 = (uint)64;
            } else {
                c.S2 = (uint)64;
                c.S0 = (uint)0;
                goto stopHorizontal;
            }
            c.S0 = (uint)1;
            c.V0 = (uint)0 - c.V0;
            ram.WriteU32((uint)(c.V1+12), (uint)c.V0);
        // Moves the word at P+12 into P+8 and clears P+12.
        stopHorizontal:
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)ram.ReadU32((uint)(c.V0 - 15432));
            c.V1 = (uint)ram.ReadU32((uint)(c.V0+12));
            ram.WriteU32((uint)(c.V0+12), (uint)0);
            ram.WriteU32((uint)(c.V0+8), (uint)c.V1);
            goto collectFlags;
        // Like the direction 2 miss step on P+4, but this path ends at reverseHorizontal, so P+8
        // ends as -|w|: w = 3 gives S0 = 1 and P+8 = -3.
        leftNoHit:
            c.A0 = (uint)2147942400u;
            c.A0 = (uint)ram.ReadU32((uint)(c.A0 - 15432));
            c.S2 = (uint)128;
            c.V0 = (uint)ram.ReadU32((uint)(c.A0+4));
            c.V1 = (uint)ram.ReadU32((uint)(c.A0+12));
            c.A1 = (uint)ram.ReadU32((uint)(c.A0+12));
            c.V0 = (uint)(c.V0-c.V1);
            if ((int)c.A1 <= 0) {
                ram.WriteU32((uint)(c.A0+4), (uint)c.V0);
            } else {
                ram.WriteU32((uint)(c.A0+4), (uint)c.V0);
                c.S0 = (uint)1;
                goto reverseHorizontal;
            }
            c.S0 = (uint)0;
            c.V0 = (uint)0 - c.A1;
            ram.WriteU32((uint)(c.A0+12), (uint)c.V0);
        // Mirror of reverseVertical: reloads P and the word at P+12. Entering at
        // reverseHorizontalStore requires V1 = P and V0 already loaded.
        reverseHorizontal:
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)ram.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)ram.ReadU32((uint)(c.V1+12));
        // Clears P+12 and stores the negated value in P+8.
        reverseHorizontalStore:
            ram.WriteU32((uint)(c.V1+12), (uint)0);
            c.V0 = (uint)0 - c.V0;
            ram.WriteU32((uint)(c.V1+8), (uint)c.V0);
        // Paths that rewrote the P+8 and P+12 words join here to load the first flag test. Paths
        // that skip the rewrite enter applyFlags directly with V0 already set the same way.
        collectFlags:
            c.V0 = (uint)(c.S1&32768);
        // Bits 0x8000, 0x1000 and 0x2000 of S1 set S4 to 4, 8 and 12, and bits 0x800 and 0x4000
        // set S5 to 32 and 16. A later set bit overwrites an earlier one, so S1 = 0x9000 yields S4
        // = 8. After a missed first probe S1 is 0, so both stay 0.
        applyFlags:
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&4096);
            } else {
                c.V0 = (uint)(c.S1&4096);
                c.S4 = (uint)4;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&8192);
            } else {
                c.V0 = (uint)(c.S1&8192);
                c.S4 = (uint)8;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&2048);
            } else {
                c.V0 = (uint)(c.S1&2048);
                c.S4 = (uint)12;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S1&16384);
            } else {
                c.V0 = (uint)(c.S1&16384);
                c.S5 = (uint)32;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S0+c.S2);
            } else {
                c.V0 = (uint)(c.S0+c.S2);
                c.S5 = (uint)16;
            }
            // The result is (S0 + S2 + S4 + S5) & 255 in V0. For example, a direction 2 hit with
            // bit 0 set, w > 0 and S1 = 0x8800 gives 0 + 64 + 4 + 32 = 100. A direction 0 miss
            // with v > 0 gives 3 + 128 = 131.
            c.V0 = (uint)(c.S4+c.V0);
            c.S0 = (uint)(c.S5+c.V0);
            c.V0 = (uint)(c.S0&255);
            // Restores the saved registers and releases the frame; V0 is not among them, so the
            // result survives.
            c.RA = (uint)ram.ReadU32((uint)(c.SP+80));
            c.S5 = (uint)ram.ReadU32((uint)(c.SP+76));
            c.S4 = (uint)ram.ReadU32((uint)(c.SP+72));
            c.S3 = (uint)ram.ReadU32((uint)(c.SP+68));
            c.S2 = (uint)ram.ReadU32((uint)(c.SP+64));
            c.S1 = (uint)ram.ReadU32((uint)(c.SP+60));
            c.S0 = (uint)ram.ReadU32((uint)(c.SP+56));
            c.SP = (uint)(c.SP+88);
        }

        /// <summary>
        /// Per-call step for the entity in A0. While the u16 at +44 is zero it runs setup;
        /// otherwise it advances a counter at +82 and destroys the entity once the count reaches
        /// 37. Only S0 and RA are saved in the 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityIntenseExplosion_rwrp(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = (uint)(c.SP-24);
            ram.WriteU32((uint)(c.SP+16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            ram.WriteU32((uint)(c.SP+20), (uint)c.RA);
            c.V0 = (uint)ram.ReadU16((uint)(c.S0+44));
            if (c.V0 == 0) {
                // A0 carries an address built from a constant for InitializeEntity_rwrp, while S0
                // keeps the entity across the call.
                c.A0 = (uint)2149056512u;
                c.A0 = (uint)(c.A0+1112);
                c.RA = 2149130872u;
                InitializeEntity_rwrp(c, m);
                c.V0 = (uint)33136u;
                ram.WriteU16((uint)(c.S0+22), (ushort)c.V0);
                c.V0 = (uint)5;
                ram.WriteU16((uint)(c.S0+84), (ushort)c.V0);
                c.V0 = (uint)1;
                ram.WriteU16((uint)(c.S0+86), (ushort)c.V0);
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+48));
                // The byte at +24 gets 48 on both sides of this test. Only when the u16 at +48 has
                // any of bits 4–7 set are +22 and +24 overwritten with 33173 and 16.
                c.V1 = (uint)48;
                c.V0 = (uint)(c.V0&240);
                if (c.V0 == 0) {
                    ram.WriteU8((uint)(c.S0+24), (byte)c.V1);
                } else {
                    ram.WriteU8((uint)(c.S0+24), (byte)c.V1);
                    c.V0 = (uint)33173u;
                    ram.WriteU16((uint)(c.S0+22), (ushort)c.V0);
                    c.V0 = (uint)16;
                    ram.WriteU8((uint)(c.S0+24), (byte)c.V0);
                }
                // Bits 8–15 of the u16 at +48, shifted down, replace the u16 at +36 only when they
                // are nonzero. Then 8 is added either way, so +48 = 0x0300 gives +36 = 11, while
                // +48 = 0 gives the old +36 plus 8.
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+48));
                c.V0 = (uint)(c.V0&65280);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V0>>8);
                } else {
                    c.V0 = (uint)(c.V0>>8);
                    ram.WriteU16((uint)(c.S0+36), (ushort)c.V0);
                }
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+36));
                c.V0 = (uint)(c.V0+8);
                ram.WriteU16((uint)(c.S0+36), (ushort)c.V0);
            } else {
                // Each later call increments the u16 at +82 and lowers the word at +4 by 16384.
                // The u16 at +86 is incremented only when the new count is even, so from a count
                // of 0 it rises once each at counts 2, 4, …, 36.
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+82));
                c.V0 = (uint)(c.V0+1);
                ram.WriteU16((uint)(c.S0+82), (ushort)c.V0);
                c.V0 = (uint)ram.ReadU32((uint)(c.S0+4));
                c.V1 = (uint)ram.ReadU16((uint)(c.S0+82));
                c.V0 = (uint)(c.V0-16384);
                c.V1 = (uint)(c.V1&1);
                if (c.V1 != 0) {
                    ram.WriteU32((uint)(c.S0+4), (uint)c.V0);
                } else {
                    ram.WriteU32((uint)(c.S0+4), (uint)c.V0);
                    c.V0 = (uint)ram.ReadU16((uint)(c.S0+86));
                    c.V0 = (uint)(c.V0+1);
                    ram.WriteU16((uint)(c.S0+86), (ushort)c.V0);
                }
                // The count is compared as a signed 16-bit value; once it is 37 or more,
                // DestroyEntity_rwrp is called with the entity, which from a starting count of 0
                // is the 37th update call.
                c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0+82));
                c.V0 = (uint)((int)c.V0<37 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = (uint)c.S0;
                    c.RA = 2149131060u;
                    DestroyEntity_rwrp(c, m);
                }
            }
            c.RA = (uint)ram.ReadU32((uint)(c.SP+20));
            c.S0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.SP = (uint)(c.SP+24);
        }

        /// <summary>
        /// Same two-phase shape as EntityIntenseExplosion_rwrp, but here the setup branch
        /// increments the u16 at +44 itself, so the next call takes the update branch. Updates move
        /// and animate the entity and destroy it when animation returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void InitializeUnkEntity_rwrp(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = (uint)(c.SP-24);
            ram.WriteU32((uint)(c.SP+16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            ram.WriteU32((uint)(c.SP+20), (uint)c.RA);
            c.V0 = (uint)ram.ReadU16((uint)(c.S0+44));
            if (c.V0 == 0) {
                c.A0 = (uint)2149056512u;
                c.A0 = (uint)(c.A0+1112);
                c.RA = 2149131128u;
                InitializeEntity_rwrp(c, m);
                c.V0 = (uint)240;
                ram.WriteU8((uint)(c.S0+108), (byte)c.V0);
                c.V0 = (uint)0x1a0;
                ram.WriteU16((uint)(c.S0+26), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0+28), (ushort)c.V0);
                c.V0 = (uint)8;
                ram.WriteU16((uint)(c.S0+84), (ushort)c.V0);
                c.V0 = (uint)1;
                ram.WriteU16((uint)(c.S0+86), (ushort)c.V0);
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+36));
                c.V1 = (uint)ram.ReadU16((uint)(c.S0+48));
                c.V0 = (uint)(c.V0+16);
                // The u16 at +22 takes the u16 at +48 when that is nonzero, and 33120 when it is
                // zero.
                if (c.V1 == 0) {
                    ram.WriteU16((uint)(c.S0+36), (ushort)c.V0);
                    c.V0 = (uint)33120u;
                    ram.WriteU16((uint)(c.S0+22), (ushort)c.V0);
                } else {
                    ram.WriteU16((uint)(c.S0+36), (ushort)c.V0);
                    c.V0 = (uint)ram.ReadU16((uint)(c.S0+48));
                    ram.WriteU16((uint)(c.S0+22), (ushort)c.V0);
                }
                // Incrementing +44 marks setup as done; a +44 that is nonzero for any other reason
                // also skips setup.
                c.V0 = (uint)ram.ReadU16((uint)(c.S0+44));
                c.V0 = (uint)(c.V0+1);
                ram.WriteU16((uint)(c.S0+44), (ushort)c.V0);
            } else {
                // A0 still holds the entity on this branch, so MoveEntity_rwrp receives it without
                // a reload.
                c.RA = 2149131232u;
                MoveEntity_rwrp(c, m);
                // AnimateEntity_rwrp takes an address built from a constant in A0 and the entity
                // in A1. Its V0 result decides destruction: zero destroys the entity.
                c.A0 = (uint)2149056512u;
                c.A0 = (uint)(c.A0+4172);
                c.A1 = (uint)c.S0;
                c.RA = 2149131248u;
                AnimateEntity_rwrp(c, m);
                if (c.V0 == 0) {
                    c.A0 = (uint)c.S0;
                    c.RA = 2149131264u;
                    DestroyEntity_rwrp(c, m);
                }
            }
            c.RA = (uint)ram.ReadU32((uint)(c.SP+20));
            c.S0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.SP = (uint)(c.SP+24);
        }

        /// <summary>
        /// A0 is an id, A1 a source entity and A2 the destination. They are moved into S0, S2 and
        /// S1 so they survive DestroyEntity_rwrp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void MakeEntityFromId_rwrp(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = (uint)(c.SP-32);
            ram.WriteU32((uint)(c.SP+24), (uint)c.S2);
            c.S2 = (uint)c.A1;
            ram.WriteU32((uint)(c.SP+20), (uint)c.S1);
            c.S1 = (uint)c.A2;
            ram.WriteU32((uint)(c.SP+16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            ram.WriteU32((uint)(c.SP+28), (uint)c.RA);
            c.A0 = (uint)c.S1;
            c.RA = 2149131324u;
            // The destination is destroyed before any field is written, so nothing that call
            // resets can undo the values copied below.
            DestroyEntity_rwrp(c, m);
            // The id is stored whole at +38, but only its low 16 bits index the table. The entry
            // address is base + 992 + id * 4, so id 5 reads the word at base + 1012.
            ram.WriteU16((uint)(c.S1+38), (ushort)c.S0);
            c.S0 = (uint)(c.S0&65535);
            c.S0 = (uint)(c.S0<<2);
            c.At = (uint)2149056512u;
            c.At = (uint)(c.At+c.S0);
            c.V0 = (uint)ram.ReadU32((uint)(c.At+992));
            ram.WriteU32((uint)(c.S1+40), (uint)c.V0);
            // Copies the u16 fields at +2, +6, +90, +36 and +84 from source to destination. The
            // reads and writes are interleaved, but each pair uses the same offset.
            c.V0 = (uint)ram.ReadU16((uint)(c.S2+2));
            ram.WriteU16((uint)(c.S1+2), (ushort)c.V0);
            c.V0 = (uint)ram.ReadU16((uint)(c.S2+6));
            ram.WriteU16((uint)(c.S1+6), (ushort)c.V0);
            c.V0 = (uint)ram.ReadU16((uint)(c.S2+90));
            ram.WriteU16((uint)(c.S1+90), (ushort)c.V0);
            c.V0 = (uint)ram.ReadU16((uint)(c.S2+36));
            // The word at +52 is set to this constant OR 8192, independent of the source.
            c.V1 = (uint)3439329280u;
            ram.WriteU16((uint)(c.S1+36), (ushort)c.V0);
            c.V0 = (uint)ram.ReadU16((uint)(c.S2+84));
            c.V1 = (uint)(c.V1|8192);
            ram.WriteU32((uint)(c.S1+52), (uint)c.V1);
            ram.WriteU16((uint)(c.S1+84), (ushort)c.V0);
            // If the source's u16 at +22 has bit 15 set, the destination's +22 comes from the
            // source's u16 at +106 instead; otherwise +22 is copied as is.
            c.V1 = (uint)ram.ReadU16((uint)(c.S2+22));
            c.V0 = (uint)(c.V1&32768);
            if (c.V0 != 0) {
                c.V0 = (uint)ram.ReadU16((uint)(c.S2+106));
                ram.WriteU16((uint)(c.S1+22), (ushort)c.V0);
            } else {
                ram.WriteU16((uint)(c.S1+22), (ushort)c.V1);
            }
            c.RA = (uint)ram.ReadU32((uint)(c.SP+28));
            c.S2 = (uint)ram.ReadU32((uint)(c.SP+24));
            c.S1 = (uint)ram.ReadU32((uint)(c.SP+20));
            c.S0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.SP = (uint)(c.SP+32);
        }

        /// <summary>
        /// Draws two random values, then makes six attempts to create an entity, and every entity
        /// created gets both values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void MakeExplosions_rwrp(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = (uint)(c.SP-48);
            ram.WriteU32((uint)(c.SP+40), (uint)c.RA);
            ram.WriteU32((uint)(c.SP+36), (uint)c.S5);
            ram.WriteU32((uint)(c.SP+32), (uint)c.S4);
            ram.WriteU32((uint)(c.SP+28), (uint)c.S3);
            ram.WriteU32((uint)(c.SP+24), (uint)c.S2);
            ram.WriteU32((uint)(c.SP+20), (uint)c.S1);
            ram.WriteU32((uint)(c.SP+16), (uint)c.S0);
            c.RA = 2149131520u;
            Random_rwrp(c, m);
            // S4 is the low two bits of the first random value, 0 to 3.
            c.S4 = (uint)(c.V0&3);
            c.RA = 2149131528u;
            Random_rwrp(c, m);
            // S3 = (random & 15) * 256 - 2048, a multiple of 256 ranging from -2048 (for 0) to
            // 1792 (for 15).
            c.V0 = (uint)(c.V0&15);
            c.V0 = (uint)(c.V0<<8);
            c.S3 = (uint)(c.V0-2048);
            c.S1 = (uint)0;
            // S2 is a constant address. Every iteration passes S2 as A0 and S2 + 6016 as A1 to
            // AllocEntity_rwrp, and A0 is reloaded at the loop's end because the calls inside may
            // change it.
            c.S2 = (uint)2148007936u;
            c.S2 = (uint)(c.S2-0x27B8);
            c.S5 = (uint)6;
            c.A0 = (uint)c.S2;
            while (true) {
                // The loop runs exactly six times with S1 = 0..5. An iteration where
                // AllocEntity_rwrp returns zero creates nothing but still counts, so fewer than
                // six entities may result.
                Interrupts.Poll(c, m);
                c.A1 = (uint)(c.S2+6016);
                c.RA = 2149131568u;
                AllocEntity_rwrp(c, m);
                c.S0 = (uint)c.V0;
                if (c.S0 == 0) {
                    c.A0 = (uint)2;
                } else {
                    c.A0 = (uint)2;
                    c.A1 = (uint)2147942400u;
                    // CreateEntityFromEntity_rwrp receives 2 in A0, the pointer read from the same
                    // global word that UnkCollisionFunc4_rwrp uses in A1, and the new entity in
                    // A2.
                    c.A1 = (uint)ram.ReadU32((uint)(c.A1 - 15432));
                    c.A2 = (uint)c.S0;
                    c.RA = 2149131596u;
                    CreateEntityFromEntity_rwrp(c, m);
                    // The byte at +133 gets 6 - S1, so entities receive 6, 5, 4, 3, 2, 1 in
                    // creation order, while +128 and +132 get the shared S3 and S4.
                    c.V0 = (uint)(c.S5-c.S1);
                    ram.WriteU8((uint)(c.S0+133), (byte)c.V0);
                    ram.WriteU16((uint)(c.S0+128), (ushort)c.S3);
                    ram.WriteU8((uint)(c.S0+132), (byte)c.S4);
                }
                c.S1 = (uint)(c.S1+1);
                c.V0 = (uint)((int)c.S1<6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = (uint)c.S2;
            }
            c.A0 = (uint)c.S2;
            c.RA = (uint)ram.ReadU32((uint)(c.SP+40));
            c.S5 = (uint)ram.ReadU32((uint)(c.SP+36));
            c.S4 = (uint)ram.ReadU32((uint)(c.SP+32));
            c.S3 = (uint)ram.ReadU32((uint)(c.SP+28));
            c.S2 = (uint)ram.ReadU32((uint)(c.SP+24));
            c.S1 = (uint)ram.ReadU32((uint)(c.SP+20));
            c.S0 = (uint)ram.ReadU32((uint)(c.SP+16));
            c.SP = (uint)(c.SP+48);
        }
    }
}
