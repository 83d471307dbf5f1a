/*
 * Runs two per-call entity update routines on an emulated CPU state. Each takes the entity's
 * address in A0, keeps it in a saved register, and reads and writes the entity's fields as fixed
 * byte offsets in emulated memory. The u16 at offset +44 acts as a step index that chooses which
 * branch runs. Helpers such as InitializeEntity_np3, AnimateEntity_np3, MoveEntity_np3 and
 * SetStep_np3 receive arguments in A0–A2 and return results in V0. Each routine lowers SP to save
 * its callee-saved registers and RA, and restores them on the paths that reach a closing epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_np3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneScimitarParts_np3(CpuContext c, IMemory m)
        {
            // Memory access goes through the concrete PSMemory type, so the cast throws
            // InvalidCastException if m is any other IMemory implementation.
            PSMemory memory = (PSMemory)m;
            // Opens a 24-byte frame: S0 is saved at SP+16 and RA at SP+20, and both are reloaded
            // at L0 before SP is raised back by the same amount.
            c.SP -= 24;
            memory.WriteU32(c.SP + 16, c.S0);
            // The entity address moves into S0 because A0 and RA are overwritten by the argument
            // setup for the calls below.
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            // A zero step at +44 selects the setup branch. Any other value runs the countdown and
            // movement branch.
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                // The byte at +136 is a countdown lowered by one per call. A stored value of 1
                // becomes 0 and triggers the reset below, while 0 wraps to 255 and keeps counting.
                c.V0 = memory.ReadU8(c.S0 + 136);
                c.V0 = c.V0 - 1;
                memory.WriteU8(c.S0 + 136, (byte)c.V0);
                // Masking to the low byte makes the zero test match the stored byte rather than
                // the 32-bit difference, which would be 0xFFFFFFFF for a starting value of 0.
                c.V0 &= 255;
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    // The u16 at +48 indexes a table of u16 values, so it is doubled for the byte
                    // offset. For a value of 3 the entry is read at the base plus 6 plus 9400, and
                    // it is added to the u16 at +30.
                    c.V0 = memory.ReadU16(c.S0 + 48);
                    c.V1 = memory.ReadU16(c.S0 + 30);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU16(c.At + 9400);
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S0 + 30, (ushort)c.V1);
                    // Before each call, RA is loaded with the address that follows the call site,
                    // so the callee sees the same return address the emulated program would hold.
                    c.RA = 2149357784u;
                    FallEntity_np3(c, m);
                    c.RA = 2149357792u;
                    MoveEntity_np3(c, m);
                    // Skips the reset writes so that +44 stays nonzero and the next call comes
                    // back to this branch.
                    goto L0;
                }
                // Reset path: +38 gets 2, +40 gets an address computed from a constant, and +48
                // and the step at +44 are cleared. The next call therefore runs the setup branch
                // again.
                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 6296;
                memory.WriteU32(c.S0 + 40, c.V0);
                memory.WriteU16(c.S0 + 48, (ushort)0);
                memory.WriteU16(c.S0 + 44, (ushort)0);
            }
            else
            {
                // A0 points InitializeEntity_np3 at the data it initialises the entity from. The
                // entity itself is still in S0.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2800;
                c.RA = 2149357844u;
                InitializeEntity_np3(c, m);
                c.V0 = 4;
                memory.WriteU8(c.S0 + 25, (byte)c.V0);
                // Only the low byte of +48 is read here. A value of 3 stores 19 into +86.
                c.V0 = memory.ReadU8(c.S0 + 48);
                c.V1 = memory.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 16;
                // Both branches store the same value into +86. When the u16 at +20 is nonzero, the
                // word at +8 is also negated, for example 0x8000 becoming 0xFFFF8000.
                if (c.V1 == 0)
                {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S0 + 8);
                    c.V0 = 0 - c.V0;
                    memory.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V0 &= 3840;
                // 3840 is 0xF00, so the add runs only when bits 8–11 of +48 are set. The whole
                // upper byte is added to +22: 0x0203 adds 2 and 0x1200 adds 18.
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU16(c.S0 + 48);
                    c.V1 = memory.ReadU16(c.S0 + 22);
                    c.V0 = c.V0 >> 8;
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                }
            }
// Shared epilogue for both branches. It restores RA and S0 from the frame and releases the 24
// bytes.
L0:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBat_np3(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Opens a 32-byte frame: S0 is saved at +16, S1 at +20 and RA at +24. The entity stays
            // in S1 for the jump-table steps, and S0 is free to hold a spawned entity.
            c.SP -= 32;
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU32(c.S1 + 52);
            // Bit 8 of the u32 at +52 selects the teardown path. It tries to spawn an entity of
            // kind 2 from this one, plays sound 1692 and destroys this entity, and none of the
            // step code runs.
            c.V0 &= 256;
            if (c.V0 != 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                // AllocEntity_np3 gets a start address in A0 and an end address 6016 bytes later
                // in A1. A zero result means no slot was found, and then the spawn is skipped but
                // the sound and destroy still happen.
                c.A1 = c.A0 + 6016;
                c.RA = 2149358004u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149358028u;
                    CreateEntityFromEntity_np3(c, m);
                    c.V0 = 1;
                    // The spawned entity gets 1 in its +48 field, which
                    // EntityBoneScimitarParts_np3-style routines read as their parameter word.
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                c.A0 = 1692;
                c.RA = 2149358044u;
                PlaySfxPositional_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149358052u;
                DestroyEntity_np3(c, m);
            }
            else
            {
                c.V1 = memory.ReadU16(c.S1 + 44);
                // Only steps 0–4 index the jump table. For step 5 or higher, V0 is set and control
                // falls straight to L7, so such a step does nothing.
                c.V0 = c.V1 < 5 ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    // Each table entry is a 32-bit address, so the step is multiplied by 4. For
                    // step 2 the entry is read at the base plus 8 plus 8332, and the switch maps
                    // that address to its label.
                    c.At = 2149253120u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU32(c.At + 8332);
                    switch (c.V0)
                    {
                        case 2149358104u: goto L0;
                        case 2149358132u: goto L1;
                        case 2149358216u: goto L2;
                        case 2149358332u: goto L4;
                        case 2149358424u: goto L6;
                        case 2149358728u: goto L8;
                        case 2149358852u: goto L9;
                        case 2149358916u: goto L10;
                        case 2149358992u: goto L11;
                        case 2149359088u: goto L13;
                        case 2149361440u: goto L15;
                        case 2149361488u: goto L16;
                        case 2149361524u: goto L17;
                        case 2149361844u: goto L18;
                        case 2149362084u: goto L19;
                        // An address with no label here is run through Dispatcher.Call. This
                        // method then returns at once without going through its own epilogue.
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
// Step 0: initialises the entity, writes 31 into +86 and leaves the step unchanged.
L0:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2812;
                    c.RA = 2149358120u;
                    InitializeEntity_np3(c, m);
                    c.V0 = 31;
                    memory.WriteU16(c.S1 + 86, (ushort)c.V0);
                    goto L7;
L1:
                    c.RA = 2149358140u;
                    GetDistanceToPlayerX_np3(c, m);
                    c.S0 = c.V0;
                    c.RA = 2149358148u;
                    GetDistanceToPlayerY_np3(c, m);
                    // Both distances are cut to their low 16 bits and sign-extended before the
                    // signed test against 96. For example, 0x10060 becomes 96 and fails the test.
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S0 = (int)c.S0 < 96 ? 1u : 0;
                    if (c.S0 == 0)
                    {
                        c.V0 = c.V0 << 16;
                        goto L7;
                    }
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 96 ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        goto L7;
                    }
                    // The step advances only when both distances are under 96 and bit 1 of the
                    // GetSideToPlayer_np3 result is clear. With distances 80 and 40 and a side
                    // value of 0, step 1 becomes 2.
                    c.RA = 2149358192u;
                    GetSideToPlayer_np3(c, m);
                    c.V0 &= 2;
                    if (c.V0 != 0)
                    {
                        goto L7;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    goto L5;
L2:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9584;
                    c.A1 = c.S1;
                    c.RA = 2149358232u;
                    AnimateEntity_np3(c, m);
                    // A nonzero result from AnimateEntity_np3 leaves the entity in step 2. The
                    // setup below runs only once the call returns 0.
                    if (c.V0 != 0)
                    {
                        goto L7;
                    }
                    c.RA = 2149358248u;
                    GetSideToPlayer_np3(c, m);
                    // +20 gets the inverse of bit 0 of the side result, and every later branch in
                    // this method picks its signs from +20.
                    c.V0 &= 1;
                    c.V0 = c.V0 ^ 1;
                    memory.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V1 = memory.ReadU16(c.S1 + 20);
                    // +12 gets 57344 on both branches. +8 gets 16384 when +20 is nonzero and the
                    // two's-complement −16384 otherwise.
                    c.V0 = 57344u;
                    if (c.V1 == 0)
                    {
                        memory.WriteU32(c.S1 + 12, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S1 + 12, c.V0);
                        c.V0 = 16384u;
                        goto L3;
                    }
                    c.V0 = 4294950912u;
L3:
                    memory.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149358296u;
                    Dispatcher.Call(c, m, 2149290172u);
                    c.V0 &= 3;
                    // (r << 1) + r multiplies the low two bits of the call result by 3. A result
                    // ending in binary 10 stores 6 into +80, and +82 is cleared before the step
                    // advances.
                    c.V1 = c.V0 << 1;
                    c.A0 = memory.ReadU16(c.S1 + 44);
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S1 + 80, (ushort)c.V1);
                    memory.WriteU16(c.S1 + 82, (ushort)0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU16(c.S1 + 44, (ushort)c.A0);
                    goto L7;
L4:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9556;
                    c.A1 = c.S1;
                    c.RA = 2149358348u;
                    AnimateEntity_np3(c, m);
                    c.RA = 2149358356u;
                    MoveEntity_np3(c, m);
                    c.RA = 2149358364u;
                    GetDistanceToPlayerY_np3(c, m);
                    // Step 3 moves and animates until the signed Y distance drops below 32. It
                    // then sets +8 to +65536 or −65536 by +20, sets +124 to 2048 and advances to
                    // step 4.
                    c.V0 = (int)c.V0 < 32 ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        goto L7;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = 4294901760u;
                    }
                    memory.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 44);
                    c.V1 = 2048u;
                    memory.WriteU32(c.S1 + 124, c.V1);
                    c.V0 = c.V0 + 1;
// Shared store for the advanced step value reached from steps 1 and 3.
L5:
                    memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                    goto L7;
L6:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9556;
                    c.A1 = c.S1;
                    c.RA = 2149358440u;
                    AnimateEntity_np3(c, m);
                    c.RA = 2149358448u;
                    MoveEntity_np3(c, m);
                    c.V0 = memory.ReadU32(c.S1 + 12);
                    c.V1 = 65536u;
                    // Adding 65536 and comparing unsigned against 131072 tests both bounds at
                    // once: +12 outside −65536..65536 flips the sign of +124. For example, 0x10800
                    // gives 0x20800, and −0x10800 gives 0xFFFFF800, so both flip.
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 131072u;
                    c.V1 = c.V1 < c.V0 ? 1u : 0;
                    if (c.V1 != 0)
                    {
                        c.V0 = memory.ReadU32(c.S1 + 124);
                        c.V0 = 0 - c.V0;
                        memory.WriteU32(c.S1 + 124, c.V0);
                    }
                    // +124 is then added to +12 on every step-4 call, so +12 swings back and forth
                    // between the two bounds.
                    c.V0 = memory.ReadU32(c.S1 + 12);
                    c.V1 = memory.ReadU32(c.S1 + 124);
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S1 + 12, c.V0);
                }
            }
// Epilogue for steps 0–4 and the teardown path. It restores RA, S1 and S0 and releases the 32-byte
// frame.
L7:
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
// The labels from L8 to L14 work on the entity in S0 rather than S1. They end through L14, which
// runs the same restore as L7.
L8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2824;
            c.RA = 2149358744u;
            InitializeEntity_np3(c, m);
            c.V0 = 8;
            memory.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = 16;
            memory.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 36);
            memory.WriteU8(c.S0 + 71, (byte)0);
            // Bit 0 of a 32-bit word at a fixed address and bit 0 of the fixed-address call's
            // result each add 1 to +22, so +22 grows by 0, 1 or 2. +36 always gains 4.
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 13928);
            c.V0 = c.V0 + 4;
            c.V1 &= 1;
            if (c.V1 == 0)
            {
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 22);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            c.RA = 2149358816u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 &= 1;
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S0 + 22);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            memory.WriteU16(c.S0 + 86, (ushort)0);
            goto L14;
L9:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9660;
            c.RA = 2149358868u;
            // The step and +20 change only when bit 0 of the UnkCollisionFunc3_np3 result is set.
            UnkCollisionFunc3_np3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                goto L14;
            }
            c.RA = 2149358888u;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 1;
            c.V1 = memory.ReadU16(c.S0 + 44);
            c.V0 = c.V0 ^ 1;
            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            memory.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L14;
L10:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9620;
            c.A1 = c.S0;
            c.RA = 2149358932u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 3;
                c.RA = 2149358948u;
                SetStep_np3(c, m);
            }
            // +82 is read sign-extended. While it is nonzero, +18 and the byte at +71 stay as they
            // are. Otherwise +18 drops by 2 and +71 rises by 2, wrapping as a byte.
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 82);
            if (c.V0 != 0)
            {
                goto L14;
            }
            c.V0 = memory.ReadU16(c.S0 + 18);
            c.V1 = memory.ReadU8(c.S0 + 71);
            c.V0 = c.V0 - 2;
            c.V1 = c.V1 + 2;
            memory.WriteU16(c.S0 + 18, (ushort)c.V0);
            memory.WriteU8(c.S0 + 71, (byte)c.V1);
            goto L14;
L11:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9612;
            c.A1 = c.S0;
            c.RA = 2149359008u;
            AnimateEntity_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9676;
            c.RA = 2149359024u;
            UnkCollisionFunc2_np3(c, m);
            c.V1 = memory.ReadU16(c.S0 + 20);
            if (c.V1 == 0)
            {
                // A0 keeps the UnkCollisionFunc2_np3 result while V0 is reused for the speed
                // written to +8: 32768 when +20 is nonzero and −32768 otherwise.
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.V0 = 32768u;
                goto L12;
            }
            c.V0 = 4294934528u;
L12:
            memory.WriteU32(c.S0 + 8, c.V0);
            // If either bit 6 or bit 7 of the collision result is set, +60 is cleared and the step
            // is set to 4.
            c.V0 = c.A0 & 192u;
            if (c.V0 == 0)
            {
                goto L14;
            }
            memory.WriteU16(c.S0 + 60, (ushort)0);
            c.A0 = 4;
            c.RA = 2149359080u;
            SetStep_np3(c, m);
            goto L14;
L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9640;
            c.A1 = c.S0;
            c.RA = 2149359104u;
            AnimateEntity_np3(c, m);
            // The entity is destroyed once AnimateEntity_np3 returns 0.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149359120u;
                DestroyEntity_np3(c, m);
            }
L14:
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
// The labels from L15 onward use S1 again and end by calling func_801CADA4 and returning, instead
// of going through L7 or L14.
L15:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2872;
            c.RA = 2149361456u;
            InitializeEntity_np3(c, m);
            // A0 is set to 2 for SetStep_np3 before +16 and +18 are written, because those stores
            // do not touch A0.
            c.A0 = 2;
            c.V0 = 1;
            memory.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = 4;
            memory.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.RA = 2149361480u;
            SetStep_np3(c, m);
            func_801CADA4(c, m);
            return;
L16:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9684;
            c.RA = 2149361504u;
            UnkCollisionFunc3_np3(c, m);
            c.V0 &= 1;
            // When bit 0 of the collision result is set, control goes to L20 and sets step 1.
            if (c.V0 != 0)
            {
                goto L20;
            }
            func_801CADA4(c, m);
            return;
L17:
            c.V0 = memory.ReadU16(c.S1 + 46);
            // A zero at +46 marks the first call in this step: +128 is loaded with 128 and +46 is
            // set to 1, so the setup happens once.
            if (c.V0 != 0)
            {
                c.V1 = 128;
            }
            else
            {
                c.V1 = 128;
                c.V0 = memory.ReadU16(c.S1 + 46);
                memory.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9708;
            c.A1 = c.S1;
            c.RA = 2149361572u;
            AnimateEntity_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9700;
            c.RA = 2149361588u;
            UnkCollisionFunc2_np3(c, m);
            // +8 gets 24576 when +20 is nonzero and the two's-complement −24576 otherwise.
            c.V0 = memory.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 24576u;
            }
            else
            {
                c.V0 = 24576u;
                c.V0 = 4294942720u;
            }
            memory.WriteU32(c.S1 + 8, c.V0);
            c.V0 = memory.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
            // Shifting left 16 tests only the low half. A stored 1 counts down to 0, reloads 128
            // and flips +20, while a stored 0 becomes 0xFFFF and does not flip. From 128, the flip
            // comes on the 128th call.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V1 = 128;
            }
            else
            {
                c.V1 = 128;
                c.V0 = memory.ReadU16(c.S1 + 20);
                memory.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 ^ 1;
                memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.RA = 2149361664u;
            Dispatcher.Call(c, m, 2149290172u);
            // The spawn runs only when the low six bits of the fixed-address call's result are all
            // zero.
            c.V0 &= 63;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149361692u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 73;
                }
                else
                {
                    c.A0 = 73;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149361716u;
                    CreateEntityFromEntity_np3(c, m);
                    // The spawned kind-73 entity's +2 field is shifted 16 toward the side given by
                    // +20, and its +6 field is raised by 12.
                    c.V0 = memory.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 16;
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 16;
                    }
                    memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 12;
                    memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            c.RA = 2149361784u;
            GetSideToPlayer_np3(c, m);
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU16(c.V1 + 13292);
            // S0 keeps bit 0 of the side result. If it differs from the u16 at a fixed address,
            // the step ends here without the distance check.
            c.S0 = c.V0 & 1;
            if (c.V1 != c.S0)
            {
                func_801CADA4(c, m);
                return;
            }
            c.RA = 2149361812u;
            GetDistanceToPlayerX_np3(c, m);
            // When the signed X distance is under 128, +20 gets the inverse of S0 and the step is
            // set to 3. Otherwise nothing changes.
            c.V0 = (int)c.V0 < 128 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 ^ 1;
                func_801CADA4(c, m);
                return;
            }
            c.V0 = c.S0 ^ 1;
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.A0 = 3;
            c.RA = 2149361836u;
            SetStep_np3(c, m);
            func_801CADA4(c, m);
            return;
L18:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9852;
            c.A1 = c.S1;
            c.RA = 2149361860u;
            AnimateEntity_np3(c, m);
            // When the animation returns 0, +20 is set to face according to the inverse of bit 0
            // of the side result.
            if (c.V0 == 0)
            {
                c.RA = 2149361876u;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 1;
                c.V0 = c.V0 ^ 1;
                memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9700;
            c.RA = 2149361904u;
            UnkCollisionFunc2_np3(c, m);
            // 0xFFFF0000 | 0x4000 is the two's-complement −49152, so +8 is ±49152 depending on
            // +20.
            c.V0 = memory.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 49152u;
            }
            else
            {
                c.V0 = 49152u;
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
            }
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149361936u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 &= 63;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149361964u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 73;
                }
                else
                {
                    c.A0 = 73;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149361988u;
                    CreateEntityFromEntity_np3(c, m);
                    // Same spawn as in step L17, but the X offset is 18 instead of 16.
                    c.V0 = memory.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 18;
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 18;
                    }
                    memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 12;
                    memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            c.RA = 2149362056u;
            GetDistanceToPlayerX_np3(c, m);
            // A signed X distance under 40 switches the entity to step 4.
            c.V0 = (int)c.V0 < 40 ? 1u : 0;
            if (c.V0 == 0)
            {
                func_801CADA4(c, m);
                return;
            }
            c.A0 = 4;
            c.RA = 2149362076u;
            SetStep_np3(c, m);
            func_801CADA4(c, m);
            return;
L19:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9724;
            c.A1 = c.S1;
            c.RA = 2149362100u;
            AnimateEntity_np3(c, m);
            c.S0 = c.V0;
            // Sound 1547 plays only when bit 7 of the animation result is set and the u16 at +80
            // equals 10.
            c.V0 = c.S0 & 128u;
            if (c.V0 == 0)
            {
                c.V0 = 10;
            }
            else
            {
                c.V0 = 10;
                c.V1 = memory.ReadU16(c.S1 + 80);
                if (c.V1 == c.V0)
                {
                    c.A0 = 1547;
                    c.RA = 2149362140u;
                    PlaySfxPositional_np3(c, m);
                }
            }
            // A nonzero animation result keeps the current step. Zero falls through to L20.
            if (c.S0 != 0)
            {
                func_801CADA4(c, m);
                return;
            }
// Reached from L16 and L19. It sets step 1 and then calls func_801CADA4 like the other late paths.
L20:
            c.A0 = 1;
            c.RA = 2149362156u;
            SetStep_np3(c, m);
            func_801CADA4(c, m);
        }
    }
}
