/*
 * Runs one frame of a multi-part entity whose pointer arrives in A0 and stays in S3. It branches
 * on the step halfword at +44 and the substep halfword at +46. Step 0 spawns 16 child entities
 * laid out right after the parent at a 188-byte stride, and steps 1 to 8 drive them through
 * gathering, drifting toward random points, spinning and growing, and falling apart. Most paths
 * end in UpdateParts, which places the children on two rings around the parent and spawns extra
 * entities on a global counter. Step 5's jump table also leads to code for a single part held in
 * S2 and a door held in S1, which edits a linked chain of 52-byte records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpectralSword_dai(CpuContext c, IMemory m) {
        // The prologue reserves a 56-byte stack frame and saves RA and S0 through S7 at fixed
        // slots, and the Return label reloads them from the same slots. Any new early exit from
        // the parent paths must go through Return so that SP and the saved registers stay
        // balanced.
        var mem = (PSMemory)m;
        c.SP = c.SP - 56u;
        mem.WriteU32(c.SP + 28u, c.S3);
        // S3 keeps the entity pointer for the whole parent path, because the A0 register is reused
        // as a call argument from here on. Every S3+N offset below is a field of this entity, and
        // child k (1 to 16) starts at S3 + 188*k.
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 48u, c.RA);
        mem.WriteU32(c.SP + 44u, c.S7);
        mem.WriteU32(c.SP + 40u, c.S6);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // If bit 256 of the flag word at +52 is set, SetStep_dai is called with 8 before the
        // dispatch. This happens only when the step is still below 8, and the compare is unsigned,
        // so steps 8 and 255 keep running. Any other step is forced into the step 8 path.
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = (uint)(c.V0 < 8u ? 1:0);
            if (c.V0 != 0u) {
                c.A0 = 8u;
                c.RA = 2149410044u;
                SetStep_dai(c, m);
            }
        }
        // This chain of compares routes the step value. 0 falls through to set-up, 1 goes to
        // Step1, 2 to Step2, 3 to the code after the big block, 4 to Step4, 5 to Step5, 8 to Step8
        // and 255 to DebugStep. Any other value, such as 6, 7 or 9, goes straight to UpdateParts.
        c.V1 = mem.ReadU16(c.S3 + 44u);
        c.A0 = 3u;
        if (c.V1 == c.A0) {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 1u;
                if (c.V1 == c.A0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto Step1;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto Step2;
                }
                if (c.V1 != 0u) {
                    goto UpdateParts;
                }
            } else {
                c.V0 = 5u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    goto Step5;
                }
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto Step4;
                }
                c.V0 = 1u;
                c.V0 = 8u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto Step8;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto UpdateParts;
                }
                goto DebugStep;
            }
            // This is step 0, which runs once. InitializeEntity_dai receives an address built from
            // two constants, and then the entity gets +86 = 1, byte +24 = 48, +16 = 0 and +18 = 4
            // before the slot allocation below.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2720u;
            c.RA = 2149410168u;
            InitializeEntity_dai(c, m);
            c.A0 = 1u;
            c.V0 = 1u;
            mem.WriteU16(c.S3 + 86u, (ushort)(c.V0));
            c.V0 = 48u;
            mem.WriteU8(c.S3 + 24u, (byte)(c.V0));
            c.V0 = 4u;
            mem.WriteU16(c.S3 + 16u, (ushort)0);
            mem.WriteU16(c.S3 + 18u, (ushort)(c.V0));
            // This is an indirect call through a function pointer stored in a global word, with A0
            // = 1 and A1 = 1. The low 16 bits of the result are sign-extended, so 0xFFFF reads as
            // -1. That value means failure: the entity is passed to the fixed routine at
            // 2149356448 and the method exits through Return without creating children.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149410220u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S3;
                c.RA = 2149410248u;
                Dispatcher.Call(c, m, 2149356448u);
                goto Return;
            }
            // The shift-and-add chain computes 52 * index. For index 2 it runs 2<<1 = 4, 4+2 = 6,
            // 6<<2 = 24, 24+2 = 26, 26<<2 = 104, so A0 points 104 bytes past the base of a table
            // of 52-byte records.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            // The index is kept at +100 and the record pointer at +124 so that Step4 can later
            // write a target point into that record. Bit 0x800000 is then set in the flag word at
            // +52.
            c.S2 = c.S3 + 188u;
            c.S0 = 0u;
            c.S1 = c.S3 + 360u;
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S3 + 100u, c.A1);
            mem.WriteU32(c.S3 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S3 + 52u, c.V0);
            // These fill the new record: bytes +12 and +13 get 2, bytes +4 to +6 get 192, halfword
            // +38 gets 192 and halfword +50 gets 10.
            c.V0 = 2u;
            mem.WriteU8(c.A0 + 13u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 12u, (byte)(c.V0));
            c.V0 = 192u;
            mem.WriteU8(c.A0 + 6u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 5u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 4u, (byte)(c.V0));
            c.V0 = 192u;
            mem.WriteU16(c.A0 + 38u, (ushort)(c.V0));
            c.V0 = 10u;
            mem.WriteU16(c.A0 + 50u, (ushort)(c.V0));
            // The first loop creates children 1 to 12. Each one is filled by
            // CreateEntityFromEntity_dai with A0 = 65 from the parent, then gets +48 = 0 and a
            // back pointer to the parent at +172. S1 runs 172 bytes ahead of S2, so S1 - 124 is
            // the child's +48.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 65u;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149410380u;
                CreateEntityFromEntity_dai(c, m);
                c.S0 = c.S0 + 1u;
                mem.WriteU16(c.S1 - 124u, (ushort)0);
                mem.WriteU32(c.S1, c.S3);
                c.S1 = c.S1 + 188u;
                c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 188u;
            }
            // The loop leaves S2 on child 12, because S2 is advanced only before the next
            // iteration. This extra 188 moves it to child 13 for the second loop.
            c.S2 = c.S2 + 188u;
            c.S0 = 0u;
            c.S4 = 1u;
            c.S1 = c.S2 + 172u;
            // The second loop creates children 13 to 16 in the same way but stores +48 = 1.
            // PartInit uses that difference to give these four a different frame index and facing,
            // and UpdateParts places them on the outer ring.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 65u;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149410436u;
                CreateEntityFromEntity_dai(c, m);
                c.S0 = c.S0 + 1u;
                mem.WriteU16(c.S1 - 124u, (ushort)(c.S4));
                mem.WriteU32(c.S1, c.S3);
                c.S1 = c.S1 + 188u;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 188u;
            }
            c.S2 = c.S2 + 188u;
            // Set-up ends with step = 1, ring radius +162 = 48, flag +132 = 0 and the live-part
            // count +130 = 16. The count is lowered by one for each child that enters PartFall.
            c.V0 = 1u;
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            c.V0 = 48u;
            mem.WriteU16(c.S3 + 162u, (ushort)(c.V0));
            c.V0 = 16u;
            mem.WriteU16(c.S3 + 132u, (ushort)0);
            mem.WriteU16(c.S3 + 130u, (ushort)(c.V0));
            goto UpdateParts;
        // Step 1 calls the fixed routine at 2149357216 and compares its result as a signed number.
        // Only a result below 64 moves the entity to step 2 through SetStep_dai, so a value of 64
        // or more keeps it in step 1 for another frame.
        Step1:
            c.RA = 2149410504u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0u) {
                goto UpdateParts;
            }
            c.A0 = 2u;
            c.RA = 2149410524u;
            SetStep_dai(c, m);
            goto UpdateParts;
        // Step 2 uses the substep at +46. Substep 0 runs the set-up below, substep 1 only counts,
        // and any other substep does nothing. The compare with A0 works because A0 was set to 1 in
        // the dispatch chain on the way here.
        Step2:
            c.V0 = mem.ReadU16(c.S3 + 46u);
            if (c.V0 == 0u) {
                c.S2 = c.S3 + 188u;
            } else {
                c.S2 = c.S3 + 188u;
                if (c.V0 == c.A0) {
                    c.S1 = 0u;
                    goto Step2Count;
                }
                c.S1 = 0u;
                goto UpdateParts;
            }
            // On substep 0 the timer at +128 is set to 128 and +132 to 1, which turns on ring
            // placement in UpdateParts. The loop then writes step 2 into all 16 children: S0
            // counts from 15 down to -1, which gives exactly 16 writes.
            c.V1 = 2u;
            c.S0 = 15u;
            c.V0 = 128u;
            mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            c.V0 = 1u;
            mem.WriteU16(c.S3 + 132u, (ushort)(c.V0));
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S2 + 44u, (ushort)(c.V1));
                c.S0 = c.S0 - 1u;
                if ((int)c.S0 < 0) {
                    break;
                }
                c.S2 = c.S2 + 188u;
            }
            c.S2 = c.S2 + 188u;
            c.V0 = mem.ReadU16(c.S3 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
            c.S1 = 0u;
        // This counts the children that report being done. V1 starts at child 1's +52, so V1 - 8
        // is its step. A child counts if its step is 4 or if bit 256 of its flag word is set. Only
        // when all 16 count does the code go on; otherwise the check repeats next frame.
        Step2Count:
            c.S0 = 0u;
            c.A0 = 4u;
            c.V1 = c.S3 + 240u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.V1 - 8u);
                if (c.V0 != c.A0) {
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        goto Step2Next;
                    }
                }
                c.S1 = c.S1 + 1u;
            Step2Next:
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 188u;
            }
            c.V1 = c.V1 + 188u;
            c.V0 = 16u;
            if (c.S1 != c.V0) {
                c.S2 = c.S3 + 188u;
                goto UpdateParts;
            }
            // When all 16 are done, each child's +60 is set to 3 and the parent moves to step 3.
            c.S2 = c.S3 + 188u;
            c.V0 = 3u;
            c.S0 = 15u;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
                c.S0 = c.S0 - 1u;
                if ((int)c.S0 < 0) {
                    break;
                }
                c.S2 = c.S2 + 188u;
            }
            c.S2 = c.S2 + 188u;
            c.A0 = 3u;
            c.RA = 2149410736u;
            SetStep_dai(c, m);
            goto UpdateParts;
        }
        // Step 3 runs as follows. On substep 0 it loads a 16-frame timer into +128, clears +158
        // (the turn speed that UpdateParts adds to the angle) and moves to substep 1. Substep 1
        // only ticks the timer, and any other substep does nothing.
        c.V1 = mem.ReadU16(c.S3 + 46u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto UpdateParts;
            }
            goto Step3Tick;
        }
        c.V1 = mem.ReadU16(c.S3 + 46u);
        c.V0 = 16u;
        mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
        mem.WriteU16(c.S3 + 158u, (ushort)0);
        c.V1 = c.V1 + 1u;
        mem.WriteU16(c.S3 + 46u, (ushort)(c.V1));
    // The timer is 16 bits wide, so the shift by 16 tests only the stored halfword. After 16 ticks
    // it reaches 0 and the code jumps to SetStepFour.
    Step3Tick:
        c.V0 = mem.ReadU16(c.S3 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto UpdateParts;
        }
        goto SetStepFour;
    // Step 4 enters with V0 = 1 from the dispatch chain, and A0 still holds 3. Substeps 0 and 1
    // both pick a new target below, substep 2 turns toward it, substep 3 moves toward it, and any
    // other substep does nothing.
    Step4:
        c.V1 = mem.ReadU16(c.S3 + 46u);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto UpdateParts;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    goto Step4Turn;
                }
                if (c.V1 != c.A0) {
                    goto UpdateParts;
                }
                goto Step4Move;
            }
            // This runs only on substep 0. The number of legs to fly, Random_dai & 3 plus 3 (so 3
            // to 6), is stored at +148. +132 is set to 1, and the substep moves to 1 so that the
            // following frames skip this set-up.
            c.RA = 2149410912u;
            Random_dai(c, m);
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 + 3u;
            mem.WriteU16(c.S3 + 148u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 46u);
            c.V1 = 1u;
            mem.WriteU16(c.S3 + 132u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
        }
        // A random angle is formed as Random_dai << 2 plus 512. The offset from a point is then 96
        // * rcos / 4096 across and -(96 * rsin / 4096) down. For example, cos = 4096 gives S6 = 96
        // and sin = 0 gives S4 = 0.
        c.RA = 2149410952u;
        Random_dai(c, m);
        c.V0 = c.V0 << 2;
        c.S5 = c.V0 + 512u;
        c.A0 = c.S5;
        c.RA = 2149410968u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S6 = (uint)((int)c.V1 >> 12);
        c.A0 = c.S5;
        c.RA = 2149410992u;
        SoTN_main.rsin(c, m);
        var r32_1 = (long)(int)c.S6 * (long)(int)c.S6;
        c.LO = (uint)r32_1;
        c.HI = (uint)((ulong)r32_1 >> 32);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.A1 = c.LO;
        c.V1 = 0u - c.V1;
        c.S4 = (uint)((int)c.V1 >> 12);
        var r32_2 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = (uint)r32_2;
        c.HI = (uint)((ulong)r32_2 >> 32);
        // The target point is two global halfwords plus the offsets. It is written to +8 and +10
        // of the 52-byte record found through +124, which is where Step4Move reads it back.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        c.A0 = mem.ReadU32(c.S3 + 124u);
        c.V0 = c.V0 + c.S6;
        mem.WriteU16(c.A0 + 8u, (ushort)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13278u);
        c.V0 = c.V0 + c.S4;
        mem.WriteU16(c.A0 + 10u, (ushort)(c.V0));
        // The distance is the square root of S6² + S4², which is about 96 for any angle because
        // cos² + sin² = 1. It takes the sign of S6, so a target to the left gives about -96, and
        // it is stored at +156 as the turn goal.
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 2149411076u;
        SoTN_main.SquareRoot0(c, m);
        if ((int)c.S6 >= 0) {
            c.S1 = c.V0;
        } else {
            c.S1 = c.V0;
            c.S1 = 0u - c.S1;
        }
        // The leg timer at +128 is reset to 128. The positional sound 1749 plays only while the
        // live-part count at +130 is nonzero. The substep then advances, to 2 from substep 1, so
        // the next frame turns.
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 130u);
        c.V0 = 128u;
        mem.WriteU16(c.S3 + 156u, (ushort)(c.S1));
        if (c.V1 == 0u) {
            mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            c.A0 = 1749u;
            c.RA = 2149411116u;
            PlaySfxPositional_dai(c, m);
        }
        c.V0 = mem.ReadU16(c.S3 + 46u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
    // The routine at 2149409844 gets the address of +158, the goal from +156 and a step of 4.
    // While it returns 0 the entity stays in this substep, and a nonzero return moves it on to
    // Step4Move.
    Step4Turn:
        c.A0 = c.S3 + 158u;
        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 156u);
        c.A2 = 4u;
        c.RA = 2149411148u;
        Dispatcher.Call(c, m, 2149409844u);
        if (c.V0 != 0u) {
            goto NextSubstep;
        }
        goto UpdateParts;
    // MoveEntity_dai applies the current velocity, and the 16-bit leg timer at +128 counts down.
    // When the timer hits 0 the substep drops back to 1, so a new target is picked even if the old
    // one was never reached.
    Step4Move:
        c.RA = 2149411172u;
        MoveEntity_dai(c, m);
        c.V0 = mem.ReadU16(c.S3 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
        }
        // dx and dy are the target halfwords in the record minus the entity's +2 and +6 halfwords.
        // These appear to be the whole-number halves of 32-bit coordinates at +0 and +4, the same
        // 16.16 form that UpdateParts uses.
        c.A0 = mem.ReadU32(c.S3 + 124u);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2u);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 8u);
        c.S6 = c.V1 - c.V0;
        var r32_3 = (long)(int)c.S6 * (long)(int)c.S6;
        c.LO = (uint)r32_3;
        c.HI = (uint)((ulong)r32_3 >> 32);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 10u);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
        c.A1 = c.LO;
        c.S4 = c.V1 - c.V0;
        var r32_4 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = (uint)r32_4;
        c.HI = (uint)((ulong)r32_4 >> 32);
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 2149411264u;
        SoTN_main.SquareRoot0(c, m);
        // Adding the sign bit before the arithmetic shift halves the distance with rounding toward
        // zero. The speed is then capped at 48: a distance of 40 gives 20, and 200 gives 100,
        // which is cut to 48.
        c.V1 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)c.V1 >> 1);
        c.V0 = (uint)((int)c.S1 < 49 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = c.S4;
        } else {
            c.A0 = c.S4;
            c.S1 = 48u;
        }
        // ratan2 takes dy then dx, and the angle it returns feeds rcos and rsin. Speed times cos
        // goes to the X velocity word +8 and speed times sin to the Y velocity word +12, with no
        // shift, so each velocity is scaled by 4096 before MoveEntity_dai uses it.
        c.A1 = c.S6;
        c.RA = 2149411300u;
        SoTN_main.ratan2(c, m);
        c.S5 = c.V0;
        c.A0 = c.S5;
        c.RA = 2149411312u;
        SoTN_main.rcos(c, m);
        var r32_5 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_5;
        c.HI = (uint)((ulong)r32_5 >> 32);
        c.A0 = c.S5;
        c.V0 = c.LO;
        mem.WriteU32(c.S3 + 8u, c.V0);
        c.RA = 2149411332u;
        SoTN_main.rsin(c, m);
        var r32_6 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_6;
        c.HI = (uint)((ulong)r32_6 >> 32);
        c.V0 = c.LO;
        mem.WriteU32(c.S3 + 12u, c.V0);
        // Once the halved distance is below 6, the substep returns to 1 to pick a new target, and
        // the legs-left count at +148 drops by one. When it reaches 0, SetStep_dai(5) starts the
        // grow-and-spin step.
        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = 1u;
        } else {
            c.V1 = 1u;
            c.V0 = mem.ReadU16(c.S3 + 148u);
            mem.WriteU16(c.S3 + 46u, (ushort)(c.V1));
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S3 + 148u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.A0 = 5u;
                c.RA = 2149411392u;
                SetStep_dai(c, m);
            }
        }
        // The turn goal handed to the routine at 2149409844 is the speed, negated when dx is
        // negative. The direction of spin therefore follows the side the target is on.
        if ((int)c.S6 >= 0) {
            c.A0 = c.S3 + 158u;
        } else {
            c.A0 = c.S3 + 158u;
            c.S1 = 0u - c.S1;
        }
        c.A1 = c.S1;
        c.A2 = 4u;
        c.RA = 2149411416u;
        Dispatcher.Call(c, m, 2149409844u);
        goto UpdateParts;
    // Step 5 indexes a table of 32-bit words by substep: the base constant plus 628 plus
    // substep*4. Substep 6 or higher reads nothing and goes to UpdateParts. Each word read is
    // matched against the label constants below.
    Step5:
        c.V1 = mem.ReadU16(c.S3 + 46u);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto UpdateParts;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 628u);
        var target = c.V0;
        if (target <= 2149413264u) {
            if (target <= 2149411576u) {
                if (target <= 2149411508u) {
                    if (target == 2149411468u) {
                        goto Step5Begin;
                    }
                    if (target == 2149411508u) {
                        goto Step5TurnUp;
                    }
                } else {
                    if (target == 2149411540u) {
                        goto Step5TurnBack;
                    }
                    if (target == 2149411576u) {
                        goto Step5Wait;
                    }
                }
            } else if (target <= 2149411668u) {
                if (target == 2149411636u) {
                    goto Step5Grow;
                }
                if (target == 2149411668u) {
                    goto Step5Shrink;
                }
            } else {
                if (target == 2149413168u) {
                    goto PartInit;
                }
                if (target == 2149413264u) {
                    goto PartFollow;
                }
            }
        } else if (target <= 2149414072u) {
            if (target <= 2149413452u) {
                if (target == 2149413432u) {
                    goto PartSnap;
                }
                if (target == 2149413452u) {
                    goto PartFall;
                }
            } else {
                if (target == 2149413688u) {
                    goto PartUpdate;
                }
                if (target == 2149414072u) {
                    goto DoorInit;
                }
            }
        } else if (target <= 2149415528u) {
            if (target == 2149414916u) {
                goto DoorIdle;
            }
            if (target == 2149415528u) {
                goto DoorOpen;
            }
        } else {
            if (target == 2149415704u) {
                goto DoorShake;
            }
            if (target == 2149415788u) {
                goto DoorWait;
            }
            if (target == 2149415892u) {
                goto DoorClose;
            }
        }
        // A word that matches no constant is called indirectly, and the method returns at once
        // after that call.
        Dispatcher.Call(c, m, c.V0);
        return;
    // This is substep 0. The positional sound 1748 plays only while parts remain, and the code
    // then falls into the next substep's work in the same frame.
    Step5Begin:
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
        if (c.V0 != 0u) {
            c.A0 = 1748u;
            c.RA = 2149411492u;
            PlaySfxPositional_dai(c, m);
        }
        c.V0 = mem.ReadU16(c.S3 + 46u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
    // The turn speed at +158 is moved toward 128 with step 2, and the substep advances when the
    // routine reports done. For example, from 0 in steps of 2 it takes 64 frames to reach 128.
    Step5TurnUp:
        c.A0 = c.S3 + 158u;
        c.A1 = 128u;
        c.A2 = 2u;
        c.RA = 2149411524u;
        Dispatcher.Call(c, m, 2149409844u);
        if (c.V0 != 0u) {
            goto NextSubstep;
        }
        goto UpdateParts;
    // The turn speed is brought back toward 0 with step 2. When that is done, a 32-frame wait goes
    // into +128 and the substep is stored one higher through StoreSubstep, using the V0 loaded
    // here.
    Step5TurnBack:
        c.A0 = c.S3 + 158u;
        c.A1 = 0u;
        c.A2 = 2u;
        c.RA = 2149411556u;
        Dispatcher.Call(c, m, 2149409844u);
        if (c.V0 == 0u) {
            c.V1 = 32u;
            goto UpdateParts;
        }
        c.V1 = 32u;
        c.V0 = mem.ReadU16(c.S3 + 46u);
        mem.WriteU16(c.S3 + 128u, (ushort)(c.V1));
        goto StoreSubstep;
    // The 16-bit wait counts down. When it reaches 0, sound 1673 plays if parts remain, and the
    // substep advances either way.
    Step5Wait:
        c.V0 = mem.ReadU16(c.S3 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto UpdateParts;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
        if (c.V0 == 0u) {
            goto NextSubstep;
        }
        c.A0 = 1673u;
        c.RA = 2149411628u;
        PlaySfxPositional_dai(c, m);
        goto NextSubstep;
    // The ring radius at +162 grows by 8 per frame until its signed value passes 160. Starting at
    // 48 it reaches 168 after 15 frames (48 + 8*15), and CheckLimit then advances the substep.
    Step5Grow:
        c.V0 = mem.ReadU16(c.S3 + 162u);
        c.V0 = c.V0 + 8u;
        mem.WriteU16(c.S3 + 162u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
        goto CheckLimit;
    // The radius is moved back toward 48 in steps of 1. When the routine reports done, the code
    // falls into SetStepFour, so the entity goes back to flying legs.
    Step5Shrink:
        c.A0 = c.S3 + 162u;
        c.A1 = 48u;
        c.A2 = 1u;
        c.RA = 2149411684u;
        Dispatcher.Call(c, m, 2149409844u);
        if (c.V0 == 0u) {
            goto UpdateParts;
        }
    SetStepFour:
        c.A0 = 4u;
        c.RA = 2149411700u;
        SetStep_dai(c, m);
        goto UpdateParts;
    // Step 8 uses its substep as follows: 0 marks the children, 1 falls, 2 waits for the children,
    // and any other substep does nothing.
    Step8:
        c.V1 = mem.ReadU16(c.S3 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.S0 = 0u;
                    goto Step8Init;
                }
                c.S0 = 0u;
                goto UpdateParts;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.S1 = 0u;
                goto Step8Destroy;
            }
            c.S1 = 0u;
            goto UpdateParts;
        // Every child's flag word gets bit 256. UpdateParts skips position writes for flagged
        // children, and Step2Count treats them as done. The parent's angle +30 and field +60 are
        // cleared, byte +25 gets bit 4, and the substep moves to 1.
        Step8Init:
            mem.WriteU16(c.S3 + 60u, (ushort)0);
            c.V1 = c.S3 + 240u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.V1);
                c.S0 = c.S0 + 1u;
                c.V0 = c.V0 | 256u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 188u;
            }
            c.V1 = c.V1 + 188u;
            c.V1 = mem.ReadU16(c.S3 + 46u);
            c.V0 = mem.ReadU8(c.S3 + 25u);
            mem.WriteU16(c.S3 + 30u, (ushort)0);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 4u;
            mem.WriteU8(c.S3 + 25u, (byte)(c.V0));
            mem.WriteU16(c.S3 + 46u, (ushort)(c.V1));
            goto UpdateParts;
        }
        // While falling, the parent moves and its Y velocity word at +12 grows by 6144 each frame.
        // The angle at +30 drops by 4 each frame.
        c.RA = 2149411844u;
        MoveEntity_dai(c, m);
        c.V0 = mem.ReadU32(c.S3 + 12u);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 6144u;
        mem.WriteU32(c.S3 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S3 + 30u);
        c.V1 = c.V1 & 7u;
        c.V0 = c.V0 - 4u;
        // When the global counter word's low three bits are zero, sound 1621 plays.
        // AllocEntity_dai is then asked for a slot between two computed addresses. If a slot comes
        // back, it is filled from the parent with A0 = 2 and given +48 = 3. A null result skips
        // the spawn.
        if (c.V1 != 0u) {
            mem.WriteU16(c.S3 + 30u, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S3 + 30u, (ushort)(c.V0));
            c.A0 = 1621u;
            c.RA = 2149411892u;
            PlaySfxPositional_dai(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149411908u;
            AllocEntity_dai(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149411932u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = 3u;
                mem.WriteU16(c.S2 + 48u, (ushort)(c.V0));
            }
        }
        // The fall ends once the parent's Y halfword at +6 reaches 353 or more. The result of the
        // compare flows into CheckLimit, as Step5Grow's does.
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
        c.V0 = (uint)((int)c.V0 < 353 ? 1 : 0);
    // This is shared by Step5Grow and the step 8 fall. A nonzero V0 means the limit is not yet
    // reached, so the frame ends in UpdateParts. Zero falls into NextSubstep.
    CheckLimit:
        if (c.V0 != 0u) {
            goto UpdateParts;
        }
    NextSubstep:
        c.V0 = mem.ReadU16(c.S3 + 46u);
    // StoreSubstep expects the current substep in V0; Step5TurnBack enters here with V0 already
    // loaded.
    StoreSubstep:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S3 + 46u, (ushort)(c.V0));
        goto UpdateParts;
    // Children whose +86 is 0 are counted across all 16. Only when all 16 are at 0 does the
    // removal below run; otherwise the check repeats next frame.
    Step8Destroy:
        c.S2 = c.S3 + 188u;
        c.S0 = 15u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 86u);
            if (c.V0 != 0u) {
                c.S0 = c.S0 - 1u;
            } else {
                c.S0 = c.S0 - 1u;
                c.S1 = c.S1 + 1u;
            }
            if ((int)c.S0 < 0) {
                break;
            }
            c.S2 = c.S2 + 188u;
        }
        c.S2 = c.S2 + 188u;
        c.S0 = 16u;
        if (c.S1 != c.S0) {
            c.S2 = c.S3;
            goto UpdateParts;
        }
        // The fixed routine at 2149356448 is called on 17 entities, the parent and then its 16
        // children, each passed in A0. This is the same routine set-up calls on failure. The
        // method then leaves through Return without running UpdateParts.
        c.S2 = c.S3;
        c.S0 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2149412040u;
            Dispatcher.Call(c, m, 2149356448u);
            c.S0 = c.S0 + 1u;
            c.V0 = (uint)((int)c.S0 < 17 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S2 = c.S2 + 188u;
        }
        c.S2 = c.S2 + 188u;
        goto Return;
    // Step 255 prints the value of +86 with FntPrint, using a format string at a fixed address.
    DebugStep:
        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 86u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 612u;
        c.RA = 2149412084u;
        SoTN_main.FntPrint(c, m);
        // Bit 128 of a global halfword adds 1 to +86 only on the frame it turns on, because +48 is
        // used as a latch. The latch is set after one count and cleared when the bit is off, so
        // holding the bit down counts once.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S3 + 48u);
            if (c.V0 != 0u) {
                goto UpdateParts;
            }
            c.V0 = mem.ReadU16(c.S3 + 86u);
            c.V1 = mem.ReadU16(c.S3 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            mem.WriteU16(c.S3 + 86u, (ushort)(c.V0));
            mem.WriteU16(c.S3 + 48u, (ushort)(c.V1));
        } else {
            mem.WriteU16(c.S3 + 48u, (ushort)0);
        }
        // Bit 32 of the same halfword works the same way but subtracts 1 from +86, with +46 as its
        // latch.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S3 + 46u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S3 + 86u);
                c.V1 = mem.ReadU16(c.S3 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                mem.WriteU16(c.S3 + 86u, (ushort)(c.V0));
                mem.WriteU16(c.S3 + 46u, (ushort)(c.V1));
            }
        } else {
            mem.WriteU16(c.S3 + 46u, (ushort)0);
        }
    // Ring placement runs only while the parent's bit 256 is clear, so it stops during step 8.
    // When no parts remain (+130 = 0), +132 is forced to 0, which also turns placement off.
    UpdateParts:
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
            if (c.V0 == 0u) {
                mem.WriteU16(c.S3 + 132u, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S3 + 132u);
            if (c.V0 == 0u) {
                c.V0 = 16u;
            } else {
                c.V0 = 16u;
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 130u);
                // S1 is the number of lost parts, 16 minus the count at +130. The angle at +30
                // gains the turn speed +158 plus 2 * S1 in the same direction: with 4 parts lost
                // and a turn speed of 4, it gains 4 + 8 = 12 per frame. A turn speed of 0 or less
                // subtracts the 2 * S1 instead.
                c.S1 = c.V0 - c.V1;
                c.V1 = mem.ReadU16(c.S3 + 30u);
                c.V0 = mem.ReadU16(c.S3 + 158u);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 158u);
                c.V1 = c.V1 + c.V0;
                if ((int)c.A0 <= 0) {
                    mem.WriteU16(c.S3 + 30u, (ushort)(c.V1));
                } else {
                    mem.WriteU16(c.S3 + 30u, (ushort)(c.V1));
                    c.V0 = c.S1 << 1;
                    c.V0 = c.V1 + c.V0;
                    goto StoreAngle;
                }
                c.V0 = c.S1 << 1;
                c.V0 = c.V1 - c.V0;
            StoreAngle:
                mem.WriteU16(c.S3 + 30u, (ushort)(c.V0));
                // The two constants combine into 0x55555556. The high word of x * 0x55555556,
                // minus the sign bit of x, divides x by 3 rounding toward zero. With x = 2 *
                // radius = 96 the high word is 32, so the inner ring radius S7 is two thirds of
                // +162.
                c.V0 = 1431633920u;
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 162u);
                c.V0 = c.V0 | 21846u;
                c.V1 = c.V1 << 1;
                var r32_7 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)r32_7;
                c.HI = (uint)((ulong)r32_7 >> 32);
                c.S2 = c.S3 + 188u;
                c.S0 = 0u;
                c.S1 = c.S3 + 328u;
                c.S5 = (uint)(short)mem.ReadU16(c.S3 + 30u);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.S7 = c.V0 - c.V1;
                // Each of children 1 to 12 is placed at the parent's 32-bit X and Y words plus (S7
                // * rcos) << 4 and (S7 * rsin) << 4. With S7 = 32 and cos = 4096 that adds
                // 2097152, which is 32 << 16, or 32 pixels in 16.16 form.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S6 = mem.ReadU32(c.S3);
                    c.S4 = mem.ReadU32(c.S3 + 4u);
                    c.A0 = c.S5;
                    c.RA = 2149412408u;
                    SoTN_main.rcos(c, m);
                    var r32_8 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)r32_8;
                    c.HI = (uint)((ulong)r32_8 >> 32);
                    c.A0 = c.S5;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S6 = c.S6 + c.V0;
                    c.RA = 2149412432u;
                    SoTN_main.rsin(c, m);
                    var r32_9 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)r32_9;
                    c.HI = (uint)((ulong)r32_9 >> 32);
                    // The child's angle +30 is set to its ring angle minus 1024. The next child is
                    // 341 units further on, about 4096 / 12, which spaces the 12 evenly over the
                    // 4096 units per turn that rcos uses. S1 runs 140 bytes into the child, so S1
                    // - 110 is +30, S1 - 88 is +52, and S1 - 4 and S1 are +136 and +140.
                    c.V0 = c.S5 - 1024u;
                    c.V1 = mem.ReadU32(c.S1 - 88u);
                    c.S5 = c.S5 + 341u;
                    mem.WriteU16(c.S1 - 110u, (ushort)(c.V0));
                    c.V1 = c.V1 & 256u;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    // The new point goes into the child's +136 and +140 only when the child's bit
                    // 256 is clear. Children already flagged keep their last target.
                    if (c.V1 != 0u) {
                        c.S4 = c.S4 + c.V0;
                    } else {
                        c.S4 = c.S4 + c.V0;
                        mem.WriteU32(c.S1 - 4u, c.S6);
                        mem.WriteU32(c.S1, c.S4);
                    }
                    c.S0 = c.S0 + 1u;
                    c.S1 = c.S1 + 188u;
                    c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 188u;
                }
                c.S2 = c.S2 + 188u;
                c.S0 = 0u;
                c.S1 = c.S2 + 140u;
                // Children 13 to 16 use the full radius +162 and half the parent angle, with the
                // sign-bit add making the halving round toward zero. They sit 1024 apart, a
                // quarter turn each, so the outer ring turns at half the speed of the inner ring.
                c.V0 = mem.ReadU16(c.S3 + 30u);
                c.S7 = (uint)(short)mem.ReadU16(c.S3 + 162u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.S5 = (uint)((int)c.V1 >> 1);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S6 = mem.ReadU32(c.S3);
                    c.S4 = mem.ReadU32(c.S3 + 4u);
                    c.A0 = c.S5;
                    c.RA = 2149412552u;
                    SoTN_main.rcos(c, m);
                    var r32_10 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)r32_10;
                    c.HI = (uint)((ulong)r32_10 >> 32);
                    c.A0 = c.S5;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S6 = c.S6 + c.V0;
                    c.RA = 2149412576u;
                    SoTN_main.rsin(c, m);
                    var r32_11 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)r32_11;
                    c.HI = (uint)((ulong)r32_11 >> 32);
                    c.V0 = c.S5 - 1024u;
                    c.V1 = mem.ReadU32(c.S1 - 88u);
                    c.S5 = c.S5 + 1024u;
                    mem.WriteU16(c.S1 - 110u, (ushort)(c.V0));
                    c.V1 = c.V1 & 256u;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    if (c.V1 != 0u) {
                        c.S4 = c.S4 + c.V0;
                    } else {
                        c.S4 = c.S4 + c.V0;
                        mem.WriteU32(c.S1 - 4u, c.S6);
                        mem.WriteU32(c.S1, c.S4);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
            }
            // When the low four bits of flag word +52 are zero, +22 alternates between 565 and 566
            // following bit 0 of the global counter word.
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.V0 = 565u;
                } else {
                    c.V0 = 565u;
                    c.V0 = 566u;
                }
                mem.WriteU16(c.S3 + 22u, (ushort)(c.V0));
            }
            // Every 16 counts of the global counter, a slot is requested from AllocEntity_dai. If
            // one comes back, it is filled from the parent with A0 = 64 and given the parent
            // pointer at +172.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149412732u;
                AllocEntity_dai(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0u) {
                    c.A0 = 64u;
                } else {
                    c.A0 = 64u;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 2149412756u;
                    CreateEntityFromEntity_dai(c, m);
                    mem.WriteU32(c.S2 + 172u, c.S3);
                }
            }
        }
    // This shared exit reloads RA and S0 through S7 from the slots written in the prologue and
    // pops the 56-byte frame.
    Return:
        c.RA = mem.ReadU32(c.SP + 48u);
        c.S7 = mem.ReadU32(c.SP + 44u);
        c.S6 = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56u;
        return;
    // The remaining labels work on a single part held in S2. PartInit calls InitializeEntity_dai,
    // clears +60, and then splits on +48: outer-ring parts (+48 nonzero) get frame index 2 at +86
    // and +36 raised by 1, inner-ring parts get index 3 and +36 lowered by 1.
    PartInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2744u;
        c.RA = 2149413184u;
        InitializeEntity_dai(c, m);
        c.V0 = mem.ReadU16(c.S2 + 48u);
        if (c.V0 == 0u) {
            mem.WriteU16(c.S2 + 60u, (ushort)0);
        } else {
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            c.V0 = mem.ReadU16(c.S2 + 36u);
            c.V1 = 2u;
            mem.WriteU16(c.S2 + 86u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            goto PartStoreFacing;
        }
        c.V0 = mem.ReadU16(c.S2 + 36u);
        c.V1 = 3u;
        mem.WriteU16(c.S2 + 86u, (ushort)(c.V1));
        c.V0 = c.V0 - 1u;
    PartStoreFacing:
        mem.WriteU16(c.S2 + 36u, (ushort)(c.V0));
        // After set-up the part's step +44 is 1 and byte +25 gets bit 4. The frame is finished
        // through PartUpdate.
        c.V0 = mem.ReadU8(c.S2 + 25u);
        c.V1 = 1u;
        mem.WriteU16(c.S2 + 44u, (ushort)(c.V1));
        c.V0 = c.V0 | 4u;
        mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
        goto PartUpdate;
    // The part moves toward its ring point, using the whole-number halves +138 and +142 of the
    // target words that UpdateParts writes. The distance is capped at 56. Once it falls below 4,
    // SetStep_dai(4) is called.
    PartFollow:
        c.RA = 2149413272u;
        MoveEntity_dai(c, m);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 138u);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.S3 = c.V1 - c.V0;
        var r32_12 = (long)(int)c.S3 * (long)(int)c.S3;
        c.LO = (uint)r32_12;
        c.HI = (uint)((ulong)r32_12 >> 32);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 142u);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.A1 = c.LO;
        c.S0 = c.V1 - c.V0;
        var r32_13 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)r32_13;
        c.HI = (uint)((ulong)r32_13 >> 32);
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 2149413328u;
        SoTN_main.SquareRoot0(c, m);
        c.S1 = c.V0;
        c.V0 = (uint)((int)c.S1 < 57 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            c.S1 = 56u;
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        }
        if (c.V0 == 0u) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.A0 = 4u;
            c.RA = 2149413368u;
            SetStep_dai(c, m);
            c.A0 = c.S0;
        }
        // The speed equals the distance and is multiplied straight by rcos and rsin. At a distance
        // of 10 facing right, the X velocity is 40960, which is 0.625 pixels per frame in 16.16
        // form. A part therefore closes about one sixteenth of the gap each frame, easing in.
        c.A1 = c.S3;
        c.RA = 2149413380u;
        SoTN_main.ratan2(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149413396u;
        SoTN_main.rcos(c, m);
        var r32_14 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_14;
        c.HI = (uint)((ulong)r32_14 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149413416u;
        SoTN_main.rsin(c, m);
        var r32_15 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_15;
        c.HI = (uint)((ulong)r32_15 >> 32);
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 12u, c.V0);
        goto PartUpdate;
    // This puts the part exactly on its ring point by copying the target halfwords into its
    // position.
    PartSnap:
        c.V0 = mem.ReadU16(c.S2 + 138u);
        c.V1 = mem.ReadU16(c.S2 + 142u);
        mem.WriteU16(c.S2 + 2u, (ushort)(c.V0));
        mem.WriteU16(c.S2 + 6u, (ushort)(c.V1));
        goto PartUpdate;
    // The part's falling-apart sequence runs by substep. Substep 0 reads the parent through +172,
    // lowers the parent's live-part count +130 by one, clears +60, and moves to substep 1. Substep
    // 2 hides the part, and any other substep does nothing.
    PartFall:
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto PartUpdate;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto PartUpdate;
                }
                goto PartHide;
            }
            c.S0 = mem.ReadU32(c.S2 + 172u);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 130u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        // While falling, Y velocity +12 gains 8192 per frame, which is more than the parent's
        // 6144. Every 8 counts of the global counter, sound 1618 plays and an entity with A0 = 2
        // and +48 = 1 is spawned from the part if a slot is free.
        c.RA = 2149413560u;
        MoveEntity_dai(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12u);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 8192u;
        c.V1 = c.V1 & 7u;
        if (c.V1 != 0u) {
            mem.WriteU32(c.S2 + 12u, c.V0);
        } else {
            mem.WriteU32(c.S2 + 12u, c.V0);
            c.A0 = 1618u;
            c.RA = 2149413596u;
            PlaySfxPositional_dai(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149413612u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149413636u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
        }
        // Once the part's Y reaches 321 or more, its frame index +86 is cleared and the substep
        // moves on. The parent's step 8 waits for exactly this state, +86 = 0, on all 16 parts.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);
        if (c.V0 != 0u) {
            goto PartUpdate;
        }
        c.V0 = mem.ReadU16(c.S2 + 46u);
        mem.WriteU16(c.S2 + 86u, (ushort)0);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        goto PartUpdate;
    PartHide:
        mem.WriteU16(c.S2 + 86u, (ushort)0);
    // Byte +25 keeps bit 4 while the part's angle is nonzero and is cleared to 0 when the angle is
    // 0.
    PartUpdate:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 30u);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.S2 + 25u);
            c.V0 = c.V0 | 4u;
            mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
        } else {
            mem.WriteU8(c.S2 + 25u, (byte)0);
        }
        // The frame index at +86 picks a 2-byte entry at base + 8852 + 2 * index. The first byte,
        // read as signed, is a length. The second byte is copied to both +70 and +71.
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8852u;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 86u);
        c.S0 = mem.ReadU16(c.S2 + 30u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The length is turned by the part's angle plus 1024 and stored as offsets +16 and +18,
        // each divided by 4096. With a length of 16 and an angle of 0, cos(1024) = 0 and sin(1024)
        // = 4096, which gives +16 = 0 and +18 = 16.
        c.S0 = c.S0 + 1024u;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S1 = (uint)(sbyte)mem.ReadU8(c.V0);
        c.V0 = mem.ReadU8(c.V0 + 1u);
        c.A0 = c.S0;
        mem.WriteU8(c.S2 + 71u, (byte)(c.V0));
        mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.RA = 2149413788u;
        SoTN_main.rcos(c, m);
        var r32_16 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_16;
        c.HI = (uint)((ulong)r32_16 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU16(c.S2 + 16u, (ushort)(c.V0));
        c.RA = 2149413812u;
        SoTN_main.rsin(c, m);
        var r32_17 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)r32_17;
        c.HI = (uint)((ulong)r32_17 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU16(c.S2 + 18u, (ushort)(c.V0));
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    // The door code uses the entity in S1. After InitializeEntity_dai it gets +84 = 0, +86 = 1,
    // +20 = 0 and +22 = 581, and +36 is set to a global halfword minus 32. Its Y at +6 is lowered
    // by 31 units (the value rises by 31).
    DoorInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2444u;
        c.RA = 2149414088u;
        InitializeEntity_dai(c, m);
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 84u, (ushort)0);
        mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 13308u);
        c.V0 = 581u;
        mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 6u);
        mem.WriteU16(c.S1 + 20u, (ushort)0);
        c.V1 = c.V1 - 32u;
        mem.WriteU16(c.S1 + 36u, (ushort)(c.V1));
        // Bit 256 of +48 chooses which way the door faces. The X nudge at +134 is -4 when the bit
        // is set (the constant keeps 0xFFFC in 16 bits) and +4 otherwise, and it is added to X at
        // +2. DoorUpdate takes it back out.
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 31u;
        c.V1 = c.V1 & 256u;
        if (c.V1 == 0u) {
            mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            c.V0 = 4294967292u;
            goto DoorStoreOffset;
        }
        c.V0 = 4u;
    DoorStoreOffset:
        mem.WriteU16(c.S1 + 134u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.S1 + 134u);
        c.A0 = 4u;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
        // A slot is requested through the same global function pointer used in set-up, this time
        // with A0 = 4 and A1 = 4. A result of -1 releases the door through the routine at
        // 2149356448 and hands off to func_801D819C.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 4u;
        c.RA = 2149414208u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 != c.V1) {
            mem.WriteU32(c.S1 + 100u, c.V0);
        } else {
            mem.WriteU32(c.S1 + 100u, c.V0);
            c.A0 = c.S1;
            c.RA = 2149414236u;
            Dispatcher.Call(c, m, 2149356448u);
            func_801D819C(c, m);
            return;
        }
        // The first record is found as base + 52 * index, the same math as in set-up. Flag
        // 0x800000 is set on the door, and S2 counts the records visited.
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.T1 = 2149056512u;
        c.T1 = c.T1 + 8872u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 | c.V1;
        c.V1 = mem.ReadU16(c.S1 + 6u);
        c.S2 = 0u;
        mem.WriteU32(c.S1 + 52u, c.V0);
        // The records form a chain: the first word of each is the address of the next. The loop
        // fills every record except the last one and stops when the next record's own link word is
        // zero. If the first record's link is zero, only the tail set-up below runs.
        c.V0 = mem.ReadU32(c.S0);
        if (c.V0 == 0u) {
            c.T0 = c.V1 - 31u;
        } else {
            c.T0 = c.V1 - 31u;
            c.A3 = c.V1 + 31u;
            c.T2 = 127u;
            c.A2 = c.T1 + 7u;
            while (true) {
                Interrupts.Poll(c, m);
                // Eight bytes are copied from a table into each record, and T1 and A2 then move 8
                // bytes on so the next record reads the next eight. The two Y values, door Y minus
                // 31 and plus 31, go into the corners at +10, +22, +34 and +46.
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 6u);
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 5u);
                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 4u);
                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 3u);
                mem.WriteU8(c.S0 + 13u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 2u);
                mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A2 - 1u);
                mem.WriteU8(c.S0 + 37u, (byte)(c.V0));
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 21u;
                mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.V0 = 580u;
                mem.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                mem.WriteU8(c.S0 + 49u, (byte)(c.V1));
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13308u);
                mem.WriteU16(c.S0 + 22u, (ushort)(c.T0));
                mem.WriteU16(c.S0 + 10u, (ushort)(c.T0));
                mem.WriteU16(c.S0 + 46u, (ushort)(c.A3));
                mem.WriteU16(c.S0 + 34u, (ushort)(c.A3));
                c.V0 = c.V0 - 32u;
                if (c.S2 != 0u) {
                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 22u, (ushort)(c.T0));
                    mem.WriteU16(c.S0 + 10u, (ushort)(c.T0));
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.A3));
                    mem.WriteU16(c.S0 + 34u, (ushort)(c.A3));
                }
                // Bytes +4 to +6 are set to 127, and the whole word at +4 is copied to +16, +28
                // and +40, so all four colour words match. Each record also gets +50 = 6.
                mem.WriteU8(c.S0 + 5u, (byte)(c.T2));
                mem.WriteU8(c.S0 + 6u, (byte)(c.T2));
                mem.WriteU8(c.S0 + 4u, (byte)(c.T2));
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                c.V0 = 6u;
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.V0 = 2u;
                mem.WriteU32(c.S0 + 16u, c.V1);
                mem.WriteU32(c.S0 + 28u, c.A0);
                // Record 2 gets bit 8 in +50 when the door's bit 256 is clear, and record 1 gets
                // it when that bit is set. Which of the two records carries the bit depends on the
                // facing.
                if (c.S2 != c.V0) {
                    mem.WriteU32(c.S0 + 40u, c.A1);
                } else {
                    mem.WriteU32(c.S0 + 40u, c.A1);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                        goto DoorSegmentCheck;
                    }
                    c.V0 = 1u;
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                }
                c.V0 = 1u;
            DoorSegmentCheck:
                if (c.S2 != c.V0) {
                    c.A2 = c.A2 + 8u;
                } else {
                    c.A2 = c.A2 + 8u;
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    }
                }
                c.S2 = c.S2 + 1u;
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T1 = c.T1 + 8u;
            }
            c.T1 = c.T1 + 8u;
        }
        // The last record in the chain gets fixed bytes, +14 from the door's +22, and corners at
        // door X ± 8 and Y ± 36. It also gets +38 = 170 and +50 = 51.
        c.V0 = 21u;
        mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S1 + 22u);
        c.V0 = 64u;
        mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
        c.V0 = 80u;
        mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
        c.V0 = 72u;
        mem.WriteU8(c.S0 + 25u, (byte)0);
        mem.WriteU8(c.S0 + 13u, (byte)0);
        mem.WriteU8(c.S0 + 49u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 37u, (byte)(c.V0));
        mem.WriteU16(c.S0 + 14u, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 - 8u;
        mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + 8u;
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.A0 = c.S1;
        c.V0 = c.V0 - 36u;
        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S1 + 6u);
        c.V0 = 170u;
        mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        c.V0 = 51u;
        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        c.V1 = c.V1 + 36u;
        mem.WriteU16(c.S0 + 46u, (ushort)(c.V1));
        mem.WriteU16(c.S0 + 34u, (ushort)(c.V1));
        // If SealedDoorIsNearPlayer_dai returns 0, the door goes straight to the idle collision
        // code in this same frame, and the step is not stored.
        c.RA = 2149414820u;
        SealedDoorIsNearPlayer_dai(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S1;
            goto DoorCollide;
        }
        // When the player is near, the swing value +132 starts fully open: 2048 for a door with
        // bit 256 set and 4096 otherwise. Three global words are then set (24 and two zeros), the
        // frame index is cleared, and the step is stored as 4.
        c.A0 = c.S1;
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = 2048u;
        } else {
            c.V0 = 2048u;
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = 4096u;
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                mem.WriteU16(c.S1 + 132u, (ushort)(c.V1));
                goto DoorSetLock;
            }
            mem.WriteU16(c.S1 + 132u, (ushort)(c.V1));
            c.V0 = 2048u;
        }
        mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
    DoorSetLock:
        c.V0 = 24u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = 4u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 13284u, 0u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, 0u);
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        goto DoorStoreStep;
    // Idle collision calls GetPlayerCollisionWith_dai with 8, 32 and 5, and +132 is set to 3072,
    // the closed value. The record walk sets +50 = 6 on the first record, adds bit 8 to the
    // others, and finally writes +50 = 51 on the last.
    DoorIdle:
        c.A0 = c.S1;
    DoorCollide:
        c.A1 = 8u;
        c.A2 = 32u;
        c.A3 = 5u;
        c.RA = 2149414936u;
        GetPlayerCollisionWith_dai(c, m);
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = 3072u;
        mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0);
        if (c.V0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.V1 = 6u;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.S2 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                }
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        c.V0 = 51u;
        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        // If the global halfword already equals GetSideToPlayer_dai's result, nothing more happens
        // this frame.
        c.S0 = 2147942400u;
        c.S0 = mem.ReadU16(c.S0 + 13292u);
        c.RA = 2149415080u;
        GetSideToPlayer_dai(c, m);
        if (c.S0 == c.V0) {
            c.V0 = 25u;
            goto DoorUpdate;
        }
        // Otherwise the door reacts only when a second global halfword is 1, or when it is 25 and
        // a global word is nonzero.
        c.V0 = 25u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 13316u);
        if (c.V1 != c.V0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto DoorCheckNear;
            }
            c.V0 = 1u;
        }
        if (c.V1 != c.V0) {
            goto DoorUpdate;
        }
    DoorCheckNear:
        c.A0 = c.S1;
        c.RA = 2149415144u;
        SealedDoorIsNearPlayer_dai(c, m);
        if (c.V0 == 0u) {
            goto DoorUpdate;
        }
        // When bit 2 of a global byte is clear, the door spawns one entity with A0 = 14 at X 128
        // and Y 176, and stores a fixed address at its +124. Byte +137 is set first, so the spawn
        // happens at most once. If AllocEntity_dai gives no slot, nothing changes and the door
        // retries next frame.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU8(c.V0 + 31092u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU8(c.S1 + 137u);
            if (c.V0 != 0u) {
                goto DoorUpdate;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149415208u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 14u;
                goto DoorUpdate;
            }
            c.A0 = 14u;
            c.A1 = c.S0;
            c.V0 = 1u;
            mem.WriteU8(c.S1 + 137u, (byte)(c.V0));
            c.RA = 2149415236u;
            CreateEntityFromCurrentEntity_dai(c, m);
            c.V0 = 128u;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = 176u;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 8960u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            goto DoorUpdate;
        }
        // When bit 2 is set the door opens. Bit 8 is cleared from record 0 always, from record 1
        // for one facing and from record 2 for the other. Unlike the earlier walks, this loop
        // stops only when the link it follows is zero, so the last record is visited too.
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.A0 = 1u;
            c.V1 = 2u;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.S2 == c.A0) {
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    }
                }
                if (c.S2 == c.V1) {
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    }
                }
                if (c.S2 == 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 65527u;
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                }
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        // The open sequence starts by setting the two global words to 0 and 2. Byte +136 is stored
        // as 1 minus the low bit of GetSideToPlayer_dai's result, and the pointer in another
        // global word is called with 1602. The step is then stored one higher.
        c.V0 = 2u;
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, 0u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.RA = 2149415484u;
        GetSideToPlayer_dai(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        mem.WriteU8(c.S1 + 136u, (byte)(c.V0));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1602u;
        c.RA = 2149415516u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto DoorStoreStep;
    // Opening sets the two global words to 0 and 24. +132 moves 32 per frame toward 4096, or
    // toward 2048 for a flagged door, and is clamped there. The step advances only on the frame
    // the exact end value is stored; from 3072 that takes 32 frames.
    DoorOpen:
        c.V0 = 24u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, 0u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 32u;
            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 4096u;
            } else {
                c.V0 = 4096u;
                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
            c.V0 = 4096u;
            if (c.V1 != c.V0) {
                goto DoorUpdate;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto DoorStoreStep;
        }
        c.V0 = mem.ReadU16(c.S1 + 132u);
        c.V0 = c.V0 - 32u;
        mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 2048u;
        } else {
            c.V0 = 2048u;
            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
        }
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
        c.V0 = 2048u;
        if (c.V1 != c.V0) {
            goto DoorUpdate;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto DoorStoreStep;
    // If the global word at base + 12028 is 4 or more, control hands off to func_801D819C.
    // Otherwise the other global word is set to 32768 when +136 is set and 8192 when it is not,
    // the first word is set to 3, and the step advances.
    DoorShake:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12028u);
        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
        if (c.V0 == 0u) {
            func_801D819C(c, m);
            return;
        }
        c.V0 = mem.ReadU8(c.S1 + 136u);
        if (c.V0 != 0u) {
            c.V0 = 32768u;
        } else {
            c.V0 = 8192u;
        }
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, c.V0);
        c.V0 = 3u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto DoorStoreStep;
    // The same two globals are held at 32768 or 8192 and at 4 for as long as
    // SealedDoorIsNearPlayer_dai reports the player nearby. Once it reports not near, the pointer
    // is called with 1602 again, the step advances, and the held word is reset to 0.
    DoorWait:
        c.V0 = mem.ReadU8(c.S1 + 136u);
        if (c.V0 != 0u) {
            c.V0 = 32768u;
        } else {
            c.V0 = 32768u;
            c.V0 = 8192u;
        }
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, c.V0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12028u;
        c.V0 = 4u;
        mem.WriteU32(c.S0, c.V0);
        c.A0 = c.S1;
        c.RA = 2149415840u;
        SealedDoorIsNearPlayer_dai(c, m);
        if (c.V0 != 0u) {
            goto DoorUpdate;
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1602u;
        c.RA = 2149415868u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        mem.WriteU32(c.S0, 0u);
        goto DoorUpdate;
    // Closing sets the globals to 0 and 4 and moves +132 32 per frame back toward 3072, from above
    // or below depending on the facing. A value that overshoots 3072 is stored as exactly 3072.
    DoorClose:
        c.V0 = 4u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, 0u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3072u;
                goto DoorCheckClosed;
            }
            c.V0 = 3072u;
        } else {
            c.V0 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 32u;
            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 3072u;
                goto DoorCheckClosed;
            }
            c.V0 = 3072u;
        }
        mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
    // At exactly 3072 every record gets bit 8 in +50. The first record is the exception when the
    // door's +48 has bit 4096 set. The frame index becomes 1 and the step is set to 1.
    DoorCheckClosed:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
        c.V0 = 3072u;
        if (c.V1 != c.V0) {
            goto DoorUpdate;
        }
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 4096u;
                if (c.V0 == 0u || c.S2 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                }
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
    DoorStoreStep:
        mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
    // Any step other than 1 calls the pointers in two global words, with arguments (1, 32) and
    // then (1, 1).
    DoorUpdate:
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14304u);
            c.A1 = 32u;
            c.RA = 2149416188u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14300u);
            c.A1 = 1u;
            c.RA = 2149416212u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the door's base X: the nudge is removed and one unit is added toward the hinge
        // side. Starting from X 100, an unflagged door stores 104 with a nudge of 4, so S4 = 104 -
        // 4 + 1 = 101. A flagged door stores 96 with -4, so S4 = 96 + 4 - 1 = 99.
        c.A0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.S1 + 134u);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto DoorSegments;
        }
        c.S4 = c.A0 + 1u;
    // With no chain behind the first record, control goes to func_801D8000. Otherwise S3 is the
    // signed swing value, and the test "below 3585" is kept in the stack slot at +16 for the
    // texture choice later.
    DoorSegments:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.S1 + 132u);
        if (c.V0 == 0u) {
            c.S2 = 0u;
            func_801D8000(c, m);
            return;
        }
        c.S2 = 0u;
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T3 = (uint)((int)c.S3 < 3585 ? 1 : 0);
        mem.WriteU32(c.SP + 16u, c.T3);
        // The brightness ramp is taken from the low 10 bits of the swing, divided by 16, so FP
        // ranges from 0 to 63, and S5 adds 63 to it. A swing of 3072 gives 0 and 63, and 3584
        // gives 32 and 95.
        c.V0 = c.V1 & 1023u;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63u;
        // A first record carrying bit 8 gets no geometry update here and hands straight off to
        // func_801D7FE8.
        c.V0 = mem.ReadU16(c.S0 + 50u);
        c.V0 = c.V0 & 8u;
        if (c.V0 != 0u) {
            func_801D7FE8(c, m);
            return;
        }
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            if (c.S2 != 0u) {
                c.V0 = 4096u;
            } else {
                c.V0 = 4096u;
                // For an unflagged door, the near edge X at +8 and +32 is S4 plus 2 * (rcos(swing)
                // >> 8). At 4096 that is S4 + 32, and at 3072 (cos 0) it is S4 itself.
                c.A0 = c.S3;
                c.RA = 2149416396u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 << 1;
                c.V0 = c.S4 + c.V0;
                c.S7 = c.V0;
                c.A0 = c.S3;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.S7));
                mem.WriteU16(c.S0 + 8u, (ushort)(c.S7));
                c.RA = 2149416428u;
                // The far edge at +20 and +44 sits 3 * (rsin >> 4) >> 7 to the side. At 3072, sin
                // is -4096, which gives -256, then -768, then -6, so the far edge is 6 units right
                // of the near edge. From 3969 up, the far edge is kept one unit past the near edge
                // so the quad never collapses.
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S0 + 8u);
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 8u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                }
                // The swing saved on the stack picks the V bytes: 3 and 13 while the swing is
                // below 3585, and 4 and 12 from 3585 up. An exact swing of 4096 leaves with 63 in
                // V0 for func_801D7FD0; any other value leaves with 127 in V0 for func_801D7FCC.
                c.T3 = mem.ReadU32(c.SP + 16u);
                if (c.T3 != 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                    c.V0 = 12u;
                    goto DoorStoreColor;
                }
                c.V0 = 3u;
                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = 13u;
            DoorStoreColor:
                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = 4096u;
                if (c.S3 != c.V0) {
                    c.V0 = 127u;
                    func_801D7FCC(c, m);
                    return;
                }
                c.V0 = 127u;
                c.V0 = 63u;
                func_801D7FD0(c, m);
                return;
            }
            mem.WriteU16(c.S0 + 32u, (ushort)(c.S4));
            mem.WriteU16(c.S0 + 8u, (ushort)(c.S4));
            mem.WriteU16(c.S0 + 44u, (ushort)(c.S7));
            if (c.S3 != c.V0) {
                mem.WriteU16(c.S0 + 20u, (ushort)(c.S7));
            } else {
                mem.WriteU16(c.S0 + 20u, (ushort)(c.S7));
                c.V0 = 63u;
                goto DoorBright;
            }
            mem.WriteU8(c.S0 + 5u, (byte)(c.S6));
            mem.WriteU8(c.S0 + 6u, (byte)(c.S6));
            mem.WriteU8(c.S0 + 4u, (byte)(c.S6));
            mem.WriteU8(c.S0 + 29u, (byte)(c.S6));
            mem.WriteU8(c.S0 + 30u, (byte)(c.S6));
            mem.WriteU8(c.S0 + 28u, (byte)(c.S6));
            func_801D7FE8(c, m);
            return;
        } else {
            if (c.S2 != 0u) {
                c.V0 = c.S7 - 1u;
                goto DoorFlipped;
            }
            // For a flagged door the edges swap roles. +20 and +44 take S4 + 2 * (rcos >> 8), and
            // +8 and +32 add the rsin term. Below 2176 the near edge is pinned one unit left of
            // the far edge.
            c.V0 = c.S7 - 1u;
            c.A0 = c.S3;
            c.RA = 2149416640u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.S7));
            mem.WriteU16(c.S0 + 20u, (ushort)(c.S7));
            c.RA = 2149416672u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.S0 + 20u);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            // The V bytes switch to 4 and 12 below 2560 and to 3 and 13 from 2561 up. At exactly
            // 2560 neither write runs, so the bytes left from set-up stay.
            c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                c.V0 = mem.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
            }
            if (c.V0 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = 12u;
                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
            }
            c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2048u;
            } else {
                c.V0 = 2048u;
                c.V0 = 3u;
                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = 13u;
                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = 2048u;
            }
            // Fully open at 2048 gives full brightness 127 in all six colour bytes. Any other
            // swing uses the ramp in S5, for example 95 at a swing of 2560.
            if (c.S3 != c.V0) {
                c.V0 = 127u;
                goto DoorDim;
            }
            c.V0 = 127u;
        }
    // Bytes +4 to +6 and +28 to +30, two of the record's colour slots, get the same value before
    // the handoff to func_801D7FE8.
    DoorBright:
        mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
        func_801D7FE8(c, m);
        return;
    DoorDim:
        mem.WriteU8(c.S0 + 5u, (byte)(c.S5));
        mem.WriteU8(c.S0 + 6u, (byte)(c.S5));
        mem.WriteU8(c.S0 + 4u, (byte)(c.S5));
        mem.WriteU8(c.S0 + 29u, (byte)(c.S5));
        mem.WriteU8(c.S0 + 30u, (byte)(c.S5));
        mem.WriteU8(c.S0 + 28u, (byte)(c.S5));
        func_801D7FE8(c, m);
        return;
    DoorFlipped:
        mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        c.V0 = 2048u;
        mem.WriteU16(c.S0 + 44u, (ushort)(c.S4));
        if (c.S3 != c.V0) {
            mem.WriteU16(c.S0 + 20u, (ushort)(c.S4));
            func_801D7FC8(c, m);
            return;
        }
        mem.WriteU16(c.S0 + 20u, (ushort)(c.S4));
        c.V0 = 63u;
        func_801D7FD0(c, m);
    }
}
