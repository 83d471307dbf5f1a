/*
 * Updates a stage entity that owns a linked list of 52-byte records. RNO2_EntityBloodDrips uses
 * the halfword step at +44. On step 0 it gets an index from a function pointer, binds the matching
 * record from the table at 0x80086FEC to +124, sets flag 0x800000 at +52 and seeds every linked
 * node from the entity's position. On step 1 it speeds the entity up, drags the head record along,
 * and releases the index and destroys itself once the entity passes the record's +22 value.
 * func_801C76BC tests that flag and walks that list, animates, and on a zero animation result
 * spawns a child and plays a sound, then sets +70/+71/+16/+18 from +86; func_801C7828 does only
 * that last part, and func_801C7878 only pops the frame, so all three expect S1 and a 32-byte
 * frame holding RA, S1 and S0 from the caller.
 */
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        // ---------------------------------------------------------
        // 0x801C76BC  func_801C76BC
        // ---------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C76BC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Bit 0x800000 of the word at +52 is the flag RNO2_EntityBloodDrips sets after storing
            // a record list at +124; without it the list is not walked.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;  // 0x800000
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                // +124 holds the head node; each node's first word links to the next, and zero
                // ends the list.
                c.S0 = mem.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Only nodes whose byte at +43 has the 8 bit set are passed to
                        // func_801C6F1C, one call per node in A0.
                        c.V0 = mem.ReadU8(c.S0 + 43u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801C76FCu;
                            func_801C6F1C(c, m);
                        }
                        // The next link is read through S0 after the call, so the walk relies on
                        // func_801C6F1C leaving S0 intact.
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }

            // A0 = 0x80181E90 goes to RNO2_AnimateEntity with the entity in A1; a zero result in
            // V0 triggers the spawn and sound block below.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1E90u;
            c.A1 = c.S1;
            c.RA = 0x801C771Cu;
            RNO2_AnimateEntity(c, m);

            if (c.V0 == 0u)
            {
                // A0 = 0x8007D858 and A1 = A0 + 0x1780 = 0x8007EFD8 are passed to
                // RNO2_AllocEntity, whose V0 is zero when nothing was allocated.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C7734u;
                RNO2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 0x00000002u;
                }
                else
                {
                    c.A0 = 0x00000002u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C774Cu;
                    // Copies from the parent S1 into the new entity S0 with A0 = 2, then overrides
                    // fields: +48 becomes 2 and +6 moves by 0x10.
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = 0x00000002u;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x10u;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    // The parent's +20 picks the side: nonzero moves the child's +2 by -8, zero by
                    // +8, so +2 = 100 becomes 92 or 108.
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 8u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 8u;
                    }
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                }

                // A0 = 0x693 is the argument to RNO2_PlaySfxPositional; this runs whether or not a
                // child was allocated.
                c.A0 = 0x00000693u;
                c.V0 = 0x00000040u;
                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // Zeroing +86 here means the selection below takes its first branch on this call,
                // since 0 - 11 wraps high.
                mem.WriteU16(c.S1 + 86u, (ushort)0);
                c.RA = 0x801C77A0u;
                RNO2_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 0x00000001u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }

            // Subtracting 11 then comparing unsigned against 2 tests for +86 being 11 or 12 in one
            // check: 12 gives 1, so true, while 10 wraps to 0xFFFFFFFF and 0 to 0xFFFFFFF5, both
            // false.
            c.V0 = mem.ReadU16(c.S1 + 86u);
            c.V0 = c.V0 - 0x0000000Bu;
            c.V0 = (uint)((c.V0 < 0x00000002u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                // Outside 11..12: +70 = 4, +71 = 0x16, +16 = 1, and V0 is left at 4 for the shared
                // +18 store.
                c.V0 = 0x00000012u;
                c.V0 = 0x00000004u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 0x00000016u;
                mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 0x00000001u;
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                c.V0 = 0x00000004u;
            }
            else
            {
                // For 11 or 12: +70 = 0x12, +71 = 0x0C, and V0 stays 0xFFFFFFF4, so both +16 and
                // +18 get 0xFFF4, which is -12 as a signed halfword.
                c.V0 = 0x00000012u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 0x0000000Cu;
                mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 0xFFFFFFF4u;
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            }

            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            // Restores RA, S1 and S0 from SP+24/20/16 and pops 0x20 bytes, so the caller must have
            // laid out that frame.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 0x20u;
        }

        // ---------------------------------------------------------
        // 0x801C7828  func_801C7828
        // ---------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7828(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Same 11-or-12 test on +86 as in func_801C76BC, writing the same values to +70, +71,
            // +16 and +18, with no list walk, animation or spawn first.
            c.V0 = mem.ReadU16(c.S1 + 86u);
            c.V0 = c.V0 - 0x0000000Bu;
            c.V0 = (uint)((c.V0 < 0x00000002u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000012u;
                c.V0 = 0x00000004u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 0x00000016u;
                mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 0x00000001u;
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                c.V0 = 0x00000004u;
            }
            else
            {
                c.V0 = 0x00000012u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 0x0000000Cu;
                mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 0xFFFFFFF4u;
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            }

            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            // Pops the caller-built 32-byte frame exactly as func_801C76BC does.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 0x20u;
        }

        // ---------------------------------------------------------
        // 0x801C7878  func_801C7878
        // ---------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7878(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Only restores RA, S1 and S0 and releases the 32-byte frame; no entity fields change.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 0x20u;
        }

        // ---------------------------------------------------------
        // RNO2_EntityBloodDrips
        // ---------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_EntityBloodDrips(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Opens a 40-byte frame saving S1, S0 and RA; the entity pointer moves from A0 to S1
            // so it survives the calls below.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S0);
            // The halfword at +44 is the step: 0 sets up, 1 runs the motion, and any other value
            // falls straight to the epilogue.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 0x00000001u;

                // Initializes the entity from the data at 0x80180868.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x868u;
                c.RA = 0x801C78D4u;
                RNO2_InitializeEntity(c, m);
                c.A0 = 0x00000002u;
                // Calls the function whose address is stored at 0x8003C7B8 with A0 = 2, A1 = 1;
                // the result is sign-extended from 16 bits, so 0xFFFF compares equal to -1.
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x00000001u;
                c.RA = 0x801C78ECu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                // A result of -1 destroys the entity at once, with no record bound.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801C7A84u;
                    DestroyEntity_rno2(c, m);
                }
                else
                {
                    // Builds idx * 52 as ((idx * 2 + idx) * 4 + idx) * 4, then adds 0x80086FEC;
                    // idx 3 gives 156 = 0x9C and a record at 0x80087088.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 0x00800000u;
                    // Keeps the index at +100 for the release call in step 1, clears +60, stores
                    // the record at +124 and sets the 0x800000 flag that func_801C76BC tests.
                    mem.WriteU32(c.S1 + 100u, c.A0);
                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                    mem.WriteU32(c.S1 + 124u, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0u)
                    {
                        mem.WriteU32(c.S1 + 52u, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + 52u, c.V0);
                        c.A3 = 0x000000FFu;  // 255
                        c.A2 = 0x00000020u;
                        c.A1 = 0x00000030u;
                        c.A0 = 0x00000010u;
                        // Each node gets the entity's +2 in +8 and +20 and its +6 in +10 and +22,
                        // bytes 255/0/0x30 at +4..+6 and 0x20/0/0x10 at +16..+18, 0x37 ORed into
                        // +50, and +38 set to the entity's +36 plus one.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S1 + 2u);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 6u);
                            mem.WriteU8(c.S0 + 4u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 16u, (byte)c.A2);
                            mem.WriteU8(c.S0 + 5u, (byte)0);
                            mem.WriteU8(c.S0 + 17u, (byte)0);
                            mem.WriteU8(c.S0 + 6u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 18u, (byte)c.A0);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V1 = mem.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 | 0x00000037u;
                            c.V1 = c.V1 + 1u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                }
            }
            else
            {
                c.V0 = 0x00000001u;
                if (c.V1 == c.V0)
                {
                    // Step 1 works on the head record only; RNO2_CheckColliderOffsets with A0 =
                    // 0x80181F20 and A1 = 0 picks between the two paths.
                    c.S0 = mem.ReadU32(c.S1 + 124u);
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x1F20u;
                    c.A1 = 0x00000000u;
                    c.RA = 0x801C79C4u;
                    RNO2_CheckColliderOffsets(c, m);
                    if (c.V0 != 0u)
                    {
                        // On a nonzero result the record's +22 moves by 2, and +46 is set to 1 if
                        // it was zero.
                        c.V0 = mem.ReadU16(c.S0 + 22u);
                        c.V0 = c.V0 + 0x00000002u;
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x00000001u;
                        }
                        else
                        {
                            c.V0 = 0x00000001u;
                            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Otherwise the word at +12 grows by 0x1800 and is added to the word at
                        // +4, whose bytes include the halfword at +6; from rest the steps are
                        // 0x1800, 0x3000, 0x4800.
                        c.V0 = mem.ReadU32(c.S1 + 12u);
                        c.V1 = mem.ReadU32(c.S1 + 4u);
                        c.V0 = c.V0 + 0x00001800u;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU32(c.S1 + 12u, c.V0);
                        mem.WriteU32(c.S1 + 4u, c.V1);
                        // Keeps +22 less than 9 below the record's old +10: with +10 = 100 and +22
                        // = 90 the difference 10 is not below 9, so +22 becomes 92; at 92 the
                        // difference is 8 and it stays.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22u);
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (uint)(((int)c.V0 < 0x00000009) ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.A0 - 0x00000008u;
                        }
                        else
                        {
                            c.V0 = c.A0 - 0x00000008u;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        }
                    }

                    // Both x slots follow the entity's +2 and +10 follows +6 on every step-1 call,
                    // while +22 moves only as above.
                    c.V0 = mem.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22u);
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 2u);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    // When the entity's signed +6 drops below the record's signed +22, the
                    // function stored at 0x8003C7B4 gets the index from +100 and the entity is
                    // destroyed.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = mem.ReadU32(c.S1 + 100u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                        c.RA = 0x801C7A7Cu;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                        c.A0 = c.S1;
                        c.RA = 0x801C7A84u;
                        DestroyEntity_rno2(c, m);
                    }
                }
            }

            // Restores S1, S0 and RA from the 40-byte frame and releases it.
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 0x28u;
        }
    }
}
