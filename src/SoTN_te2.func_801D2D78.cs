/*
 * Per-frame update routines for two kinds of game entities. They work on a MIPS-style register
 * context c and on memory a. Each method receives an entity pointer in A0 and keeps it in a
 * callee-saved register. It branches on a step halfword at entity offset 44 and moves between
 * steps by rewriting that halfword, often when a countdown at offset 128 reaches zero. Shared
 * helpers such as TE2_InitializeEntity, TE2_AnimateEntity, func_801C6BEC, func_801C610C and
 * TE2_DestroyEntity are called in between. Both methods read a pointer at offset 156 and destroy
 * the entity unless the object it points to holds 39 at its offset 38.
 */
namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Runs one frame of an entity that moves away from its start point and then back. On its
        /// first step it fills a record picked by a looked-up index and points offset 124 at it.
        /// Later steps keep that record's position in sync with the entity. The entity is destroyed
        /// when the lookup returns -1, when it comes back within 8 units of where it started, or
        /// when its linked object at 156 stops holding 39.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D2D78(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(m);
            // The prologue reserves 32 bytes and saves S1, RA and S0, the registers this method
            // overwrites. The epilogue restores them in the same slots, so the caller gets them
            // back unchanged.
            c.SP = (uint)(c.SP - 32);
            a.WriteU32(((nuint)(c.SP + 20)), c.S1);
            // S1 keeps the entity pointer for the whole method, because A0 is reused as the
            // argument register for every call below.
            c.S1 = c.A0;
            a.WriteU32(((nuint)(c.SP + 24)), c.RA);
            a.WriteU32(((nuint)(c.SP + 16)), c.S0);
            // When the byte at 72 is nonzero and its top bit (128) is clear, the halfword at 60 is
            // cleared and func_801C6BEC is called with 2. Example: 0x05 takes this path, while
            // 0x85 and 0 skip it.
            c.V0 = (uint)((uint)(a.ReadU8((uint)((int)(c.S1 + 72)))));
            if (c.V0 != 0)
            {
                c.V0 = (uint)((uint)(a.ReadU8((uint)((int)(c.S1 + 72)))));
                c.V0 = c.V0 & 128;
                if (c.V0 == 0)
                {
                    a.WriteU16(((nuint)(c.S1 + 60)), (ushort)0);
                    c.A0 = 2;
                    c.RA = 0x801D2DBC;
                    func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                }
            }
            // Dispatch on the step at 44. Step 1 goes straight to the shared update at 133. Step 0
            // goes to the setup at 59. Step 2 goes to L0 and step 3 goes to L1. Any other value
            // jumps to L2.
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 44)))));
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // The step is read as an unsigned 16-bit value, so a value below 2 that is not
                    // 1 can only be 0. Step 0 therefore always reaches the setup below.
                    if (c.V1 != 0)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L0;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                // Step 0 setup. The entity is initialised from a fixed address, and then a
                // function whose address is stored at a fixed global is called with A0 = 2 and A1
                // = 1.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 2596);
                c.RA = 0x801D2E10;
                TE2_InitializeEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.A0 = 2;
                c.V0 = 2147745792;
                c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.V0 - 14668)))));
                c.A1 = 1;
                c.RA = 0x801D2E28;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The 16-bit result is sign-extended, so 0xFFFF compares equal to -1. In that case
                // the method jumps straight to L3 and destroys the entity.
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                    goto L3;
                }
                // The record address is computed as base + 52 * index, using only shifts and adds:
                // 2n, then 3n, then 12n, then 13n, then 52n. Example: an index of 3 gives base +
                // 156.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 2148007936;
                c.V1 = (uint)(c.V1 + 27292);
                c.A1 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 52)))));
                c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 2)))));
                // The index is kept at 100 and the record pointer at 124. Bit 0x800000 is set in
                // the flag word at 52 while the other bits are kept.
                a.WriteU32(((nuint)(c.S1 + 100)), c.A0);
                c.A0 = 8388608;
                a.WriteU32(((nuint)(c.S1 + 124)), c.A1);
                c.V0 = (uint)(c.V0 | c.A0);
                a.WriteU32(((nuint)(c.S1 + 52)), c.V0);
                // The entity's current X (offset 2) and Y (offset 6) are copied into the record
                // twice. Offsets 8 and 10 are refreshed every frame, while 20 and 22 keep the
                // start point that L1 measures against.
                a.WriteU16(((nuint)(c.A1 + 20)), (ushort)(c.V1));
                a.WriteU16(((nuint)(c.A1 + 8)), (ushort)(c.V1));
                c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 6)))));
                // Fixed byte values are written into the record: 255 at 4, 96 at 5 and 6, 128 at
                // 16, and 64 at 17 and 18. The halfword at 50 is set to 55, and 38 gets the
                // entity's halfword at 36.
                c.V0 = 255;
                a.WriteU8(((nuint)(c.A1 + 4)), (byte)(c.V0));
                c.V0 = 96;
                a.WriteU8(((nuint)(c.A1 + 5)), (byte)(c.V0));
                a.WriteU8(((nuint)(c.A1 + 6)), (byte)(c.V0));
                c.V0 = 128;
                a.WriteU8(((nuint)(c.A1 + 16)), (byte)(c.V0));
                c.V0 = 64;
                a.WriteU8(((nuint)(c.A1 + 17)), (byte)(c.V0));
                a.WriteU8(((nuint)(c.A1 + 18)), (byte)(c.V0));
                a.WriteU16(((nuint)(c.A1 + 22)), (ushort)(c.V1));
                a.WriteU16(((nuint)(c.A1 + 10)), (ushort)(c.V1));
                c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 36)))));
                c.V0 = 55;
                a.WriteU16(((nuint)(c.A1 + 50)), (ushort)(c.V0));
                a.WriteU16(((nuint)(c.A1 + 38)), (ushort)(c.V1));
                // The angle at 140 is negated when the halfword at 20 is nonzero. This mirrors the
                // launch direction.
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 20)))));
                c.S0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 140)))));
                if (c.V0 != 0)
                {
                    c.S0 = (uint)(0 - c.S0);
                }
                // The shift pair sign-extends the low 16 bits of the angle. S0 keeps it across the
                // rsin call, since S0 is callee-saved.
                c.S0 = (uint)(c.S0 << 16);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D2EE4;
                // rsin takes its argument in A0 and returns in V0. A0 is set again from S0 before
                // rcos because argument registers are not preserved across calls.
                SoTN_main.rsin(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.A0 = c.S0;
                // Velocity at 8 is -(rsin << 7) and velocity at 12 is rcos << 7. Example: a sine
                // result of 100 stores -12800.
                c.V0 = (uint)(c.V0 << 7);
                c.V0 = (uint)(0 - c.V0);
                a.WriteU32(((nuint)(c.S1 + 8)), c.V0);
                c.RA = 0x801D2EF8;
                SoTN_main.rcos(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = (uint)(c.V0 << 7);
                a.WriteU32(((nuint)(c.S1 + 12)), c.V0);
                c.V0 = 32;
                // This starts a 32-frame countdown for the outward leg. Step 0 then falls through
                // into the same update that step 1 runs.
                a.WriteU16(((nuint)(c.S1 + 128)), (ushort)(c.V0));
            }
            // Shared update for steps 0 and 1. After func_801C610C, the entity's X and Y are
            // copied into the record at 124 (offsets 8 and 10).
            c.RA = 0x801D2F10;
            func_801C610C(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.A1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 124)))));
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 2)))));
            a.WriteU16(((nuint)(c.A1 + 8)), (ushort)(c.V0));
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 6)))));
            a.WriteU16(((nuint)(c.A1 + 10)), (ushort)(c.V0));
            // The countdown at 128 is decremented and stored. The shift tests only its low 16
            // bits. Example: 1 becomes 0 and the step is set to 2, while 0 wraps to 0xFFFF and
            // keeps counting.
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 128)))));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(((nuint)(c.S1 + 128)), (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                c.V0 = 2;
                goto L2;
            }
            c.V0 = 2;
            a.WriteU16(((nuint)(c.S1 + 44)), (ushort)(c.V0));
            goto L2;
            // Step 2 runs once. It advances the step to 3 and negates both velocity words, so the
            // entity heads back toward its start. It then falls into L1.
            L0:
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 44)))));
            c.V1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 8)))));
            c.A0 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 12)))));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(0 - c.V1);
            c.A0 = (uint)(0 - c.A0);
            a.WriteU32(((nuint)(c.S1 + 8)), c.V1);
            a.WriteU32(((nuint)(c.S1 + 12)), c.A0);
            a.WriteU16(((nuint)(c.S1 + 44)), (ushort)(c.V0));
            // Step 3, and the end of step 2. The entity moves, its position is mirrored into the
            // record, and then it is compared with the start point saved at the record's 20 and
            // 22.
            L1:
            c.RA = 0x801D2F7C;
            func_801C610C(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.A1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 124)))));
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 2)))));
            a.WriteU16(((nuint)(c.A1 + 8)), (ushort)(c.V0));
            // Both the current and stored coordinates are sign-extended from 16 bits before
            // subtracting. This lets positions on either side of zero compare correctly.
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 6)))));
            c.V0 = (uint)((int)c.V0 >> 16);
            a.WriteU16(((nuint)(c.A1 + 10)), (ushort)(c.V1));
            c.V1 = (uint)(c.V1 << 16);
            c.A1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 124)))));
            c.A2 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)((short)(uint)(a.ReadU16((uint)((int)(c.A1 + 20))))));
            c.A0 = (uint)((int)((short)(uint)(a.ReadU16((uint)((int)(c.A1 + 22))))));
            // The X distance is made absolute and tested against 8. Y is tested only if X is
            // within range.
            c.V0 = (uint)(c.V0 - c.V1);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0 - c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A2 = (uint)(c.A2 - c.A0);
            }
            else
            {
                c.A2 = (uint)(c.A2 - c.A0);
                if ((int)c.A2 >= 0)
                {
                    c.V0 = c.A2;
                }
                else
                {
                    c.V0 = c.A2;
                    c.V0 = (uint)(0 - c.V0);
                }
                // Both |dx| and |dy| must be below 8 for the entity to be destroyed. Example: dx =
                // 5 and dy = -7 destroys it, while dx = 5 and dy = 8 does not.
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801D2FEC;
                    TE2_DestroyEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                }
            }
            // The linked object at 156 must hold 39 at its offset 38, or the entity falls into L3
            // and is destroyed.
            L2:
            c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 156)))));
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.V0 + 38)))));
            c.V0 = 39;
            if (c.V1 == c.V0)
            {
                goto L4;
            }
            L3:
            c.A0 = c.S1;
            c.RA = 0x801D300C;
            TE2_DestroyEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            // Epilogue: the saved RA, S1 and S0 are restored and the 32 bytes are released.
            L4:
            c.RA = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 24)))));
            c.S1 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 20)))));
            c.S0 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 16)))));
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Runs one frame of a step-driven entity whose first five steps are chosen through a jump
        /// table. These steps track a parent object at 156, grow and then shrink a size at 26 and
        /// 28, and steer toward a target with a speed that scales with that size. Further labels
        /// below are reached when the table yields their addresses, and they handle other step
        /// sequences.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D3024(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(m);
            // The prologue reserves 40 bytes and saves S0 through S3 and RA. S1 takes the entity
            // pointer.
            c.SP = (uint)(c.SP - 40);
            a.WriteU32(((nuint)(c.SP + 20)), c.S1);
            c.S1 = c.A0;
            a.WriteU32(((nuint)(c.SP + 32)), c.RA);
            a.WriteU32(((nuint)(c.SP + 28)), c.S3);
            a.WriteU32(((nuint)(c.SP + 24)), c.S2);
            a.WriteU32(((nuint)(c.SP + 16)), c.S0);
            // Only steps 0 to 4 use the jump table. Step 5 or higher skips it and goes straight to
            // the shared tail at L5.
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 44)))));
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                // The table entry address is base + 4452 + 4 * step. Example: step 2 reads the
                // word at base + 4460. The loaded word is a code address.
                c.V0 = (uint)(c.V1 << 2);
                c.At = 2149318656;
                c.At = (uint)(c.At + c.V0);
                c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.At + 4452)))));
                // Each known target address maps to a local label. Any other address is run
                // through Dispatcher.Call, after which the method returns from this switch path.
                switch (c.V0)
                {
                    case 2149396588:
                    {
                        goto L0;
                    }
                    
                    case 2149396612:
                    {
                        goto L1;
                    }
                    
                    case 2149396656:
                    {
                        goto L2;
                    }
                    
                    case 2149396752:
                    {
                        goto L3;
                    }
                    
                    case 2149396848:
                    {
                        goto L4;
                    }
                    
                    case 2149397568:
                    {
                        goto L8;
                    }
                    
                    case 2149397712:
                    {
                        goto L9;
                    }
                    
                    case 2149397760:
                    {
                        goto L10;
                    }
                    
                    case 2149397988:
                    {
                        goto L11;
                    }
                    
                    case 2149398044:
                    {
                        goto L12;
                    }
                    
                    case 2149398424:
                    {
                        goto L17;
                    }
                    
                    case 2149398536:
                    {
                        goto L18;
                    }
                    
                    default:
                    {
                        goto CaseDefault;
                    }
                }
                
                CaseDefault:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto Goto_ReturnFromJumpTable;
                // Step 0: the entity is initialised from a fixed address and the halfword at 86 is
                // cleared.
                L0:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 2608);
                c.RA = 0x801D307C;
                TE2_InitializeEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                a.WriteU16(((nuint)(c.S1 + 86)), (ushort)0);
                goto L5;
                // Step 1 waits until the parent's halfword at 80 equals 4, then advances to step
                // 2.
                L1:
                c.V1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 156)))));
                c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.V1 + 80)))));
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    goto L5;
                }
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 44)))));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16(((nuint)(c.S1 + 44)), (ushort)(c.V0));
                goto L5;
                // Step 2 animates from a fixed address. While the parent's byte at 144 is zero,
                // nothing else changes.
                L2:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 7736);
                c.A1 = c.S1;
                c.RA = 0x801D30C0;
                TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 156)))));
                c.V0 = (uint)((uint)(a.ReadU8((uint)((int)(c.V1 + 144)))));
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                    goto L5;
                }
                // Once the parent sets byte 144, this step writes 3 into byte 25, sets both size
                // halfwords (26 and 28) to 384, and clears 20. It also starts a 96-frame countdown
                // and copies the parent's 36 minus one into 36 before calling func_801C6BEC with
                // 3.
                c.V0 = 3;
                a.WriteU8(((nuint)(c.S1 + 25)), (byte)(c.V0));
                c.V0 = 384;
                a.WriteU16(((nuint)(c.S1 + 28)), (ushort)(c.V0));
                a.WriteU16(((nuint)(c.S1 + 26)), (ushort)(c.V0));
                c.V0 = 96;
                a.WriteU16(((nuint)(c.S1 + 20)), (ushort)0);
                a.WriteU16(((nuint)(c.S1 + 128)), (ushort)(c.V0));
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.V1 + 36)))));
                c.A0 = 3;
                c.V0 = (uint)(c.V0 - 1);
                a.WriteU16(((nuint)(c.S1 + 36)), (ushort)(c.V0));
                c.RA = 0x801D3108;
                func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                goto L5;
                // Step 3 grows the size by 32 per frame while it is below 512. Example: 384 takes
                // four frames (416, 448, 480, 512) before the countdown branch is taken.
                L3:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 7756);
                c.A1 = c.S1;
                c.RA = 0x801D3120;
                TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = (uint)((int)((short)((uint)(a.ReadU16((uint)((int)(c.S1 + 26)))))));
                c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
                if (c.V0 == 0)
                {
                    // Once the size reaches 512, the countdown at 128 runs. When its low 16 bits
                    // hit zero, func_801C6BEC is called with 4. Either way, L4 then runs in the
                    // same frame.
                    c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 128)))));
                    c.V0 = (uint)(c.V0 - 1);
                    a.WriteU16(((nuint)(c.S1 + 128)), (ushort)(c.V0));
                    c.V0 = (uint)(c.V0 << 16);
                    if (c.V0 == 0)
                    {
                        c.A0 = 4;
                        c.RA = 0x801D3170;
                        func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                    }
                    goto L4;
                }
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 28)))));
                c.V0 = (uint)(c.V0 + 32);
                a.WriteU16(((nuint)(c.S1 + 28)), (ushort)(c.V0));
                a.WriteU16(((nuint)(c.S1 + 26)), (ushort)(c.V0));
                // Step 4, also the tail of step 3. The entity animates, and a signed size of
                // exactly zero clears the parent's byte 144 and destroys the entity through L6.
                L4:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 7756);
                c.A1 = c.S1;
                c.RA = 0x801D3180;
                TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = (uint)((int)((short)((uint)(a.ReadU16((uint)((int)(c.S1 + 26)))))));
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.V1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 156)))));
                    a.WriteU8(((nuint)(c.V1 + 144)), (byte)0);
                    goto L6;
                }
                // Otherwise the size shrinks by 4, both halfwords are updated, and the angle to a
                // fixed target entity is taken.
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S1 + 28)))));
                c.A1 = 2147942400;
                c.A1 = (uint)(c.A1 + 11912);
                c.V0 = (uint)(c.V0 - 4);
                a.WriteU16(((nuint)(c.S1 + 28)), (ushort)(c.V0));
                a.WriteU16(((nuint)(c.S1 + 26)), (ushort)(c.V0));
                c.RA = 0x801D31B8;
                TE2_GetAngleBetweenEntities(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.A0 = (uint)((int)((short)((uint)(a.ReadU16((uint)((int)(c.S1 + 26)))))));
                c.S3 = c.V0;
                // The speed S2 is (size * 15) >> 7, since size << 4 minus size is 15 * size.
                // Example: a size of 512 gives 7680 >> 7 = 60.
                c.V1 = (uint)(c.A0 << 4);
                c.V1 = (uint)(c.V1 - c.A0);
                c.S2 = (uint)((int)c.V1 >> 7);
                c.RA = 0x801D31D0;
                // The results of two TE2_GetDistanceToPlayerX calls are squared with 64-bit
                // products. Only the low 32 bits (LO) are kept and summed.
                TE2_GetDistanceToPlayerX(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.S0 = c.V0;
                c.RA = 0x801D31D8;
                TE2_GetDistanceToPlayerX(c, (ZalriVel.Runtime.Memory.IMemory)a);
                long squareA = (long)((int)c.S0) * (int)c.S0;
                c.LO = (uint)squareA;
                c.HI = (uint)(squareA >> 32);
                c.V1 = c.LO;
                long squareB = (long)((int)c.V0) * (int)c.V0;
                c.LO = (uint)squareB;
                c.HI = (uint)(squareB >> 32);
                c.A0 = c.LO;
                c.A0 = (uint)(c.V1 + c.A0);
                c.RA = 0x801D31F8;
                // The square root minus 4 caps the speed. Example: 30 and 40 give 2500, root 50,
                // cap 46. A speed of 60 is then lowered to 46, so the step does not overshoot.
                SoTN_main.SquareRoot0(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V1 = (uint)(c.V0 - 4);
                c.V0 = (uint)((int)c.V1 < (int)c.S2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S0 = (uint)(c.S3 << 16);
                }
                else
                {
                    c.S0 = (uint)(c.S3 << 16);
                    c.S2 = c.V1;
                }
                // The angle is sign-extended to 16 bits and kept in S0 for both trig calls.
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D3218;
                SoTN_main.rcos(c, (ZalriVel.Runtime.Memory.IMemory)a);
                // Velocity X at 16 is (speed * rcos) >> 12, a divide by 4096. Example: a speed of
                // 46 with a cosine of 4096 gives 46.
                long cosProduct = (long)((int)c.S2) * (int)c.V0;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16(((nuint)(c.S1 + 16)), (ushort)(c.V0));
                c.RA = 0x801D3230;
                SoTN_main.rsin(c, (ZalriVel.Runtime.Memory.IMemory)a);
                // Velocity Y at 18 is (speed * rsin) >> 12, computed the same way.
                long sinProduct = (long)((int)c.S2) * (int)c.V0;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16(((nuint)(c.S1 + 18)), (ushort)(c.V0));
            }
            // Bit 0 of a global word chooses the value at 22: 33123 when the bit is set, 33180
            // when it is clear.
            L5:
            c.V0 = 2147745792;
            c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.V0 - 14252)))));
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 33123;
            }
            else
            {
                c.V0 = 33123;
                c.V0 = 33180;
            }
            a.WriteU16(((nuint)(c.S1 + 22)), (ushort)(c.V0));
            // The entity is destroyed unless the parent at 156 holds 39 at its offset 38.
            c.V1 = (uint)((uint)(a.ReadU32((uint)((int)(c.S1 + 156)))));
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.V1 + 38)))));
            c.V0 = 39;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                goto L7;
            }
            c.A0 = c.S1;
            L6:
            c.RA = 0x801D3280;
            TE2_DestroyEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            L7:
            c.RA = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 32)))));
            c.S3 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 28)))));
            c.S2 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 24)))));
            c.S1 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 20)))));
            c.S0 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 16)))));
            c.SP = (uint)(c.SP + 40);
            goto Goto_ReturnFromJumpTable;
            // This target initialises from another fixed address and sets 18 to 2. A random bit
            // may raise the halfword at 22 by one.
            L8:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2620);
            c.RA = 0x801D3450;
            TE2_InitializeEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.V0 = 2;
            a.WriteU16(((nuint)(c.S2 + 18)), (ushort)(c.V0));
            c.RA = 0x801D345C;
            Random_te2(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 22)))));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16(((nuint)(c.S2 + 22)), (ushort)(c.V0));
            }
            // If bit 0x100 of the halfword at 48 is set, the step becomes 6. Offset 60 is cleared,
            // bit 4 is set in byte 25, and flag bits are ORed into 52. The halfword at 86 becomes
            // (48 & 15) + 16. Example: 0x103 gives 19.
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 48)))));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.A0 = 2149580800;
            }
            else
            {
                c.A0 = 2149580800;
                c.V0 = 6;
                a.WriteU16(((nuint)(c.S2 + 44)), (ushort)(c.V0));
                c.V0 = (uint)((uint)(a.ReadU8((uint)((int)(c.S2 + 25)))));
                c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 48)))));
                c.A0 = c.A0 | 8192;
                a.WriteU16(((nuint)(c.S2 + 60)), (ushort)0);
                c.V0 = c.V0 | 4;
                c.V1 = c.V1 & 15;
                a.WriteU8(((nuint)(c.S2 + 25)), (byte)(c.V0));
                c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.S2 + 52)))));
                c.V1 = (uint)(c.V1 + 16);
                a.WriteU16(((nuint)(c.S2 + 86)), (ushort)(c.V1));
                c.V0 = c.V0 | c.A0;
                a.WriteU32(((nuint)(c.S2 + 52)), c.V0);
                goto L18;
            }
            // Without bit 0x100, only the countdown at 128 is cleared.
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)0);
            goto L18;
            // Step advance on a condition: a call through a fixed address with A0 set to another
            // fixed address. The step goes up by one when bit 0 of the result is set.
            L9:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7816);
            c.RA = 0x801D34E0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L18;
            }
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 44)))));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(((nuint)(c.S2 + 44)), (ushort)(c.V0));
            goto L18;
            // Velocity X at 8 is set to +98304 (0x18000) when the halfword at 20 is nonzero, and
            // to -98304 (0xFFFE8000) when it is zero.
            L10:
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 20)))));
            if (c.V0 != 0)
            {
                c.V0 = 65536;
            }
            else
            {
                c.V0 = 65536;
                c.V0 = 4294836224;
            }
            c.V0 = c.V0 | 32768;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7832);
            a.WriteU32(((nuint)(c.S2 + 8)), c.V0);
            c.RA = 0x801D3528;
            // A collision result of 128 calls func_801C6BEC with 4, and 255 calls it with 3. Any
            // other value calls neither.
            TE2_UnkCollisionFunc2(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.S0 = c.V0;
            c.V0 = 128;
            if (c.S0 != c.V0)
            {
                c.V0 = 255;
            }
            else
            {
                c.V0 = 255;
                c.A0 = 4;
                c.RA = 0x801D3540;
                func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = 255;
            }
            if (c.S0 == c.V0)
            {
                c.A0 = 3;
                c.RA = 0x801D3554;
                func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7840);
            c.A1 = c.S2;
            c.RA = 0x801D3564;
            TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            // When animation returns 0 and the value at 20 equals bit 0 of TE2_GetSideToPlayer,
            // func_801C6BEC is called with 3.
            if (c.V0 == 0)
            {
                c.S0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 20)))));
                c.RA = 0x801D3578;
                TE2_GetSideToPlayer(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = c.V0 & 1;
                if (c.S0 == c.V0)
                {
                    c.A0 = 3;
                    c.RA = 0x801D358C;
                    func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                }
            }
            // A nonzero signed countdown at 128 is just decremented.
            c.V0 = (uint)((int)((short)((uint)(a.ReadU16((uint)((int)(c.S2 + 128)))))));
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                // When the countdown is zero, func_801C6BEC is called with 4 only if the side
                // differs from the value at 20 and the X distance is below 64.
                c.S0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 20)))));
                c.RA = 0x801D35A8;
                TE2_GetSideToPlayer(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = c.V0 & 1;
                if (c.S0 == c.V0)
                {
                    goto L18;
                }
                c.RA = 0x801D35BC;
                TE2_GetDistanceToPlayerX(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L18;
                }
                c.A0 = 4;
                c.RA = 0x801D35D0;
                func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
                goto L18;
            }
            c.V0 = (uint)(c.V1 - 1);
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)(c.V0));
            goto L18;
            // After animation returns 0, this sets 86 to 1, flips bit 0 of 20 and calls
            // func_801C6BEC with 2.
            L11:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7856);
            c.A1 = c.S2;
            c.RA = 0x801D35F4;
            TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            if (c.V0 != 0)
            {
                c.A0 = 2;
                goto L18;
            }
            c.A0 = 2;
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 20)))));
            c.V1 = 1;
            a.WriteU16(((nuint)(c.S2 + 86)), (ushort)(c.V1));
            c.V0 = c.V0 ^ 1;
            a.WriteU16(((nuint)(c.S2 + 20)), (ushort)(c.V0));
            c.RA = 0x801D3614;
            func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
            goto L18;
            // The sub-step at 46 selects the next part: 0 goes to L13, 1 to the launch code at
            // 721, 2 to L14 and 3 to L16. Any other value leaves without changes.
            L12:
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 46)))));
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A1 = c.S2;
                        goto L13;
                    }
                    c.A1 = c.S2;
                    goto L18;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L14;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L18;
                }
                goto L16;
                // Sub-step 0 sets bytes 70 and 71 to 8 and 15, X speed to -2 (0xFFFE) and 18 to
                // 13. When animation returns 0, the sub-step advances through L15.
                L13:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 7868);
                c.V0 = 8;
                a.WriteU8(((nuint)(c.S2 + 70)), (byte)(c.V0));
                c.V0 = 15;
                a.WriteU8(((nuint)(c.S2 + 71)), (byte)(c.V0));
                c.V0 = 4294967294;
                a.WriteU16(((nuint)(c.S2 + 16)), (ushort)(c.V0));
                c.V0 = 13;
                a.WriteU16(((nuint)(c.S2 + 18)), (ushort)(c.V0));
                c.RA = 0x801D368C;
                TE2_AnimateEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                if (c.V0 != 0)
                {
                    goto L18;
                }
                c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 46)))));
                c.V0 = (uint)(c.V0 + 1);
                goto L15;
            }
            // Sub-step 1 sets velocity X to ±0x20000 by the value at 20 and velocity Y to
            // 0xFFF98000 (-425984). It also sets 86 to 15, 30 to 512 and 18 to -8, sets bit 4 of
            // byte 25, and moves to sub-step 2 in the same frame.
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 20)))));
            if (c.V0 != 0)
            {
                c.V0 = 131072;
            }
            else
            {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            a.WriteU32(((nuint)(c.S2 + 8)), c.V0);
            c.V0 = 4294508544;
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 46)))));
            c.V0 = c.V0 | 32768;
            a.WriteU32(((nuint)(c.S2 + 12)), c.V0);
            c.V0 = 15;
            a.WriteU16(((nuint)(c.S2 + 86)), (ushort)(c.V0));
            c.V0 = 512;
            a.WriteU16(((nuint)(c.S2 + 30)), (ushort)(c.V0));
            c.V0 = 4294967288;
            a.WriteU16(((nuint)(c.S2 + 18)), (ushort)(c.V0));
            c.V0 = (uint)((uint)(a.ReadU8((uint)((int)(c.S2 + 25)))));
            c.V1 = (uint)(c.V1 + 1);
            c.V0 = c.V0 | 4;
            a.WriteU8(((nuint)(c.S2 + 25)), (byte)(c.V0));
            a.WriteU16(((nuint)(c.S2 + 46)), (ushort)(c.V1));
            // Sub-step 2 lowers the halfword at 30 by 16 each frame and then makes the same call
            // and bit-0 test as the step-advance target above.
            L14:
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 30)))));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7816);
            c.V0 = (uint)(c.V0 - 16);
            a.WriteU16(((nuint)(c.S2 + 30)), (ushort)(c.V0));
            c.RA = 0x801D370C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L18;
            }
            // On success, sound 1606 is played. Offset 18 is set to 13 and 86 to 14, byte 25 is
            // cleared, a 16-frame countdown starts, and the sub-step increments.
            c.A0 = 1606;
            c.RA = 0x801D3720;
            TE2_PlaySfxPositional(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.V0 = 13;
            a.WriteU16(((nuint)(c.S2 + 18)), (ushort)(c.V0));
            c.V0 = 14;
            a.WriteU16(((nuint)(c.S2 + 86)), (ushort)(c.V0));
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 46)))));
            c.V1 = 16;
            a.WriteU8(((nuint)(c.S2 + 25)), (byte)0);
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)(c.V1));
            c.V0 = (uint)(c.V0 + 1);
            // This is the shared store of the new sub-step value for sub-steps 0 and 2.
            L15:
            a.WriteU16(((nuint)(c.S2 + 46)), (ushort)(c.V0));
            goto L18;
            // Sub-step 3 counts down at 128. At zero it sets bytes 70 and 71 to 5 and 25, 18 to 2
            // and 16 to 0, starts a 32-frame countdown and calls func_801C6BEC with 2.
            L16:
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 128)))));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                c.A0 = 2;
                goto L18;
            }
            c.A0 = 2;
            c.V0 = 5;
            a.WriteU8(((nuint)(c.S2 + 70)), (byte)(c.V0));
            c.V0 = 25;
            a.WriteU8(((nuint)(c.S2 + 71)), (byte)(c.V0));
            c.V0 = 2;
            a.WriteU16(((nuint)(c.S2 + 18)), (ushort)(c.V0));
            c.V0 = 32;
            a.WriteU16(((nuint)(c.S2 + 16)), (ushort)0);
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)(c.V0));
            c.RA = 0x801D3790;
            func_801C6BEC(c, (ZalriVel.Runtime.Memory.IMemory)a);
            goto L18;
            // After func_801C610C, 8192 is added to the word at 12 and the halfword at 132 is
            // added to 30 every frame.
            L17:
            c.RA = 0x801D37A0;
            func_801C610C(c, (ZalriVel.Runtime.Memory.IMemory)a);
            c.V0 = (uint)((uint)(a.ReadU32((uint)((int)(c.S2 + 12)))));
            c.V1 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 30)))));
            c.A0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 132)))));
            c.V0 = (uint)(c.V0 + 8192);
            a.WriteU32(((nuint)(c.S2 + 12)), c.V0);
            c.V0 = (uint)((uint)(a.ReadU16((uint)((int)(c.S2 + 128)))));
            c.V1 = (uint)(c.V1 + c.A0);
            a.WriteU16(((nuint)(c.S2 + 30)), (ushort)(c.V1));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(((nuint)(c.S2 + 128)), (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 == 0)
            {
                // When the countdown ends, a new entity is allocated from a fixed slot range. A1
                // is 6016 bytes past A0.
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 11512);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = 0x801D37E4;
                TE2_AllocEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                c.S1 = c.V0;
                // A zero result means no slot was free. The child is then skipped, but the current
                // entity is still destroyed.
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 0x801D37FC;
                    TE2_CreateEntityFromEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
                    a.WriteU16(((nuint)(c.S1 + 48)), (ushort)0);
                }
                c.A0 = c.S2;
                c.RA = 0x801D3808;
                TE2_DestroyEntity(c, (ZalriVel.Runtime.Memory.IMemory)a);
            }
            // The saved registers are reloaded and the stack pointer is moved back before
            // returning.
            L18:
            c.RA = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 40)))));
            c.S3 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 36)))));
            c.S2 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 32)))));
            c.S1 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 28)))));
            c.S0 = (uint)((uint)(a.ReadU32((uint)((int)(c.SP + 24)))));
            c.SP = (uint)(c.SP + 48);
            Goto_ReturnFromJumpTable: ;
        }
    }
}
