using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
#if false // Left out of the build (see README): needs func_801C53AC_np3, which nothing defines
        /// <summary>
        /// Per-frame update for one zombie entity, whose pointer arrives in A0 and stays in S1
        /// throughout. Two checks run first and may change the step. Then the step at 0x2c picks a
        /// handler through a jump table. Every handled path ends in the block at __switch_label_9,
        /// which sets 0x10, 0x12, 0x46 and 0x47.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBloodyZombie_np3(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory. Reads and writes
            // here go through mem, but callees are still given m.
            PSMemory mem = (PSMemory)m;
            // Stack frame: 32 bytes (SP -= 0x20)
            c.SP = c.SP - 32u;
            // Save $s1, $ra and $s0
            mem.WriteU32(c.SP + 20u, c.S1);
            // Copy $a0 to $s1
            c.S1 = c.A0;
            // Together with the S1 store above, this fixes the frame layout: S0 at SP+16, S1 at
            // SP+20, RA at SP+24. The epilogue and the four func_801CA* tail methods below read
            // these same offsets back, so all of them must change together. S1 is saved before A0
            // overwrites it.
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            // Load halfword from $s1 + 0x44
            c.V0 = mem.ReadU16((c.S1) + 68u);
            // Check if $v0 == 0
            if (c.V0 != 0u) {
                // Load halfword from $s1 + 0x2c
                c.V0 = mem.ReadU16((c.S1) + 44u);
                // AND $v0 with 1
                c.V0 = c.V0 & 1u;
                // Check if $v0 == 0
                if (c.V0 != 0u) {
                    // Load audio[0x746] into $a0
                    c.A0 = 1862u;
                    // RA is loaded with the guest return address before every call, so a callee
                    // that saves or inspects $ra sees the value it expects.
                    c.RA = 2149361300u; // 0x801CA694
                    PlaySfxPositional_np3(c, m);
                    // Load audio[0x748] into $a0
                    c.A0 = 1864u;
                    c.RA = 2149361308u; // 0x801CA69C
                    PlaySfxPositional_np3(c, m);
                    // Load 0x6 into $a0
                    c.A0 = 6u;
                    c.RA = 2149361316u; // 0x801CA6A4
                    // This block runs only when 0x44 is nonzero and the step at 0x2c is odd. It
                    // plays two sounds and moves to step 6.
                    SetStep_np3(c, m);
                }
            }
            // Load entity flags from $s1 + 0x34
            c.V0 = mem.ReadU32((c.S1) + 52u);
            // AND entity flags with 0x100
            c.V0 = c.V0 & 256u;
            // Check if $v0 == 0 (entity flags)
            if (c.V0 != 0u) {
                // Load halfword from $s1 + 0x2c
                c.V0 = mem.ReadU16((c.S1) + 44u);
                // Compare $v0 with 0x8
                c.V0 = ((c.V0 < 8u) ? 1u : 0u);
                // Check if $v0 == 0 (comparison result is false/0)
                if (c.V0 != 0u) {
                    // Load audio[0x747] into $a0
                    c.A0 = 1863u;
                    c.RA = 2149361364u; // 0x801CA6D4
                    // The step is read again here rather than reused. Whatever the first block's
                    // SetStep left in 0x2c is what gets tested against 8.
                    PlaySfxPositional_np3(c, m);
                    // Load 0xdfff0000 into $v1
                    c.V1 = 3758030848u;
                    // OR $v1 with 0xffff = 65535
                    c.V1 = c.V1 | 65535u;
                    // Load entity flags from $s1 + 0x34
                    c.V0 = mem.ReadU32((c.S1) + 52u);
                    // Load 0x8 into $a0
                    c.A0 = 8u;
                    // Store 0 to $s1 + 0x3c
                    mem.WriteU16((c.S1) + 60u, (ushort)0);
                    // AND $v0 with $v1
                    c.V0 = c.V0 & c.V1;
                    // Store $v0 to $s1 + 0x34 (entity flags)
                    mem.WriteU32((c.S1) + 52u, c.V0);
                    // The mask is 0xDFFF0000 | 0xFFFF = 0xDFFFFFFF, so only bit 29 (0x20000000) of
                    // the flags at 0x34 is cleared. The halfword at 0x3c is also zeroed before
                    // step 8 is set.
                    c.RA = 2149361396u; // 0x801CA6F4
                    SetStep_np3(c, m);
                }
            }
            // Load halfword from $s1 + 0x2c
            c.V1 = mem.ReadU16((c.S1) + 44u);
            // Compare $v1 with 0xA
            c.V0 = ((c.V1 < 10u) ? 1u : 0u);
            // Check if $v0 == 0 (comparison result is false/0)
            if (c.V0 == 0u) {
                // Shift $v1 left by 0x2 bits into $v0
                c.V0 = c.V1 << (int)2;
                // A step of 10 or more has no table entry and goes straight to the block at
                // __switch_label_9.
                goto __switch_label_9;
            }
            // Shift $v1 left by 0x2 bits into $v0
            c.V0 = c.V1 << (int)2;
            // Load 0x801b0000 into $at
            c.At = 2149253120u; // 0x801B0000
            // Add $at and $v0 into $at
            c.At = c.At + c.V0;
            // Load $at + 0x20b4 into $v0
            c.V0 = mem.ReadU32((c.At) + 8372u);
            // The table word at 0x801B0000 + 0x20B4 + step*4 is a guest code address. For example,
            // step 3 reads the word at 0x801B20C0. The comparisons below are a binary search over
            // the nine known targets.
            uint __switch_key_0 = c.V0;
            if (__switch_key_0 <= 0x801CA8B4) {
                if (__switch_key_0 <= 0x801CA750) {
                    if (__switch_key_0 == 0x801CA720) {
                        goto __switch_label_0; // 0x801ca720
                    }
                    if (__switch_key_0 == 0x801CA750) {
                        goto __switch_label_1; // 0x801ca750
                    }
                } else {
                    if (__switch_key_0 == 0x801CA774) {
                        goto __switch_label_2; // 0x801ca774
                    }
                    if (__switch_key_0 == 0x801CA8B4) {
                        goto __switch_label_3; // 0x801ca8b4
                    }
                }
            } else if (__switch_key_0 <= 0x801CA9F4) {
                if (__switch_key_0 == 0x801CA9A4) {
                    goto __switch_label_4; // 0x801ca9a4
                }
                if (__switch_key_0 == 0x801CA9F4) {
                    goto __switch_label_6; // 0x801ca9f4
                }
            } else {
                if (__switch_key_0 == 0x801CAA80) {
                    goto __switch_label_7; // 0x801caa80
                }
                if (__switch_key_0 == 0x801CAD30) {
                    goto __switch_label_8; // 0x801cad30
                }
                if (__switch_key_0 == 0x801CADA4) {
                    goto __switch_label_9; // 0x801cada4
                }
            }
            // A table word that matches none of the known targets is passed to the dispatcher as a
            // guest address.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // Step handler: initialises the entity from the data at 0x80180B38, then sets step 2. The
        // 0x10 and 0x12 values written here are written again in __switch_label_9 in the same
        // frame.
        __switch_label_0: // 0x801ca720
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0xb38 (2872) to $a0
            c.A0 = c.A0 + 2872u;
            c.RA = 2149361456u; // 0x801CA730
            InitializeEntity_np3(c, m);
            // Load 0x2 into $a0
            c.A0 = 2u;
            // Load 0x1 into $v0
            c.V0 = 1u;
            // Store $v0 to $s1 + 0x10
            mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
            // Load 0x4 into $v0
            c.V0 = 4u;
            // Store $v0 to $s1 + 0x12
            mem.WriteU16((c.S1) + 18u, (ushort)c.V0);
            c.RA = 2149361480u; // 0x801CA748
            SetStep_np3(c, m);
            goto __switch_label_9;
        __switch_label_1: // 0x801ca750
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x25d4 (9684) to $a0
            c.A0 = c.A0 + 9684u;
            c.RA = 2149361504u; // 0x801CA760
            // UnkCollisionFunc3 is called with 0x801825D4. If bit 0 of its result is set, the
            // handler goes to __switch_label_5, which sets step 1. Otherwise nothing else happens
            // this frame.
            UnkCollisionFunc3_np3(c, m);
            // AND $v0 with 0x1 into $v0
            c.V0 = c.V0 & 1u;
            // Check if $v0 == 0 (function return call)
            if (c.V0 != 0u) {
                goto __switch_label_5;
            }
            goto __switch_label_9;
        // Step handler: walks back and forth and may leave blood drops. It can switch to step 3
        // when the player is close and on the expected side. On the first frame (0x2e == 0) the
        // timer at 0x80 is set to 128 and 0x2e is advanced, so that setup runs once per entry to
        // the step.
        __switch_label_2: // 0x801ca774
            // Load halfword from $s1 + 0x2e
            c.V0 = mem.ReadU16((c.S1) + 46u);
            // Check if halfword from $s1 + 0x2e is equal to 0 (sub-step index)
            if (c.V0 != 0u) {
                // Load 0x80 into $v1
                c.V1 = 128u;
            } else {
                // Load 0x80 into $v1
                c.V1 = 128u;
                // Load sub-step index from $s1 + 0x2e
                c.V0 = mem.ReadU16((c.S1) + 46u);
                // Store $v1 to $s1 + 0x80 (entity timer / animation duration)
                mem.WriteU16((c.S1) + 128u, (ushort)c.V1);
                // Increment sub-step index by 1
                c.V0 = c.V0 + 1u;
                // Store sub-step index to $s1 + 0x2e
                mem.WriteU16((c.S1) + 46u, (ushort)c.V0);
            }
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x25ec (9708) to $a0
            c.A0 = c.A0 + 9708u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149361572u; // 0x801CA7A4
            AnimateEntity_np3(c, m);
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x25e4 (9700) to $a0
            c.A0 = c.A0 + 9700u;
            c.RA = 2149361588u; // 0x801CA7B4
            // UnkCollisionFunc2 is called with 0x801825E4; step 3 passes the same address.
            UnkCollisionFunc2_np3(c, m);
            // Load entity flags from $s1 + 0x14
            c.V0 = mem.ReadU16((c.S1) + 20u);
            // Check if $v0 == 0 (entity flags)
            if (c.V0 != 0u) {
                // Load 0x6000 into $v0
                c.V0 = 24576u;
            } else {
                // Load 0x6000 into $v0
                c.V0 = 24576u;
                // Load 0xffffa000 into $v0
                c.V0 = 4294942720u;
            }
            // Store $v0 to $s1 + 0x8
            mem.WriteU32((c.S1) + 8u, c.V0);
            // Load entity timer / animation duration from $s1 + 0x80 (entity.timer)
            c.V0 = mem.ReadU16((c.S1) + 128u);
            // Subtract $v0 with 0x1 into $v0
            c.V0 = c.V0 - 1u;
            // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
            mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
            // Shift $v0 left by 0x10 bits
            c.V0 = c.V0 << (int)0x10;
            // Check if $v0 == 0 (entity timer / animation duration)
            if (c.V0 != 0u) {
                // Load 0x80 into $v1
                c.V1 = 128u;
            } else {
                // Load 0x80 into $v1
                c.V1 = 128u;
                // Load entity flags from $s1 + 0x14
                c.V0 = mem.ReadU16((c.S1) + 20u);
                // Store $v1 to $s1 + 0x80 (entity timer / animation duration)
                mem.WriteU16((c.S1) + 128u, (ushort)c.V1);
                // XOR $v0 with 0x1 into $v0
                c.V0 = c.V0 ^ 1u;
                // Store $v0 to $s1 + 0x14 (entity flags)
                mem.WriteU16((c.S1) + 20u, (ushort)c.V0);
            }
            c.RA = 2149361664u; // 0x801CA800
            // Call to the fixed guest address 0x801B90BC. A blood drop is spawned only when the
            // low six bits of its result are all zero; 0x40 passes, 0x41 does not.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            // AND $v0 with 0x3F
            c.V0 = c.V0 & 63u;
            // Check if $v0 == 0 (AND result)
            if (c.V0 == 0u) {
                // Load 0x80080000 into $a0
                c.A0 = 2148007936u; // 0x80080000
                // Subtract $a0 with 0x27A8 into $a0
                c.A0 = c.A0 - 10152u;
                // Load $a0 + 0x1780 into $a1
                c.A1 = c.A0 + 6016u;
                c.RA = 2149361692u; // 0x801CA81C
                // The two arguments are 0x80080000 - 0x27A8 = 0x8007D858 and that value plus
                // 0x1780 = 0x8007EFD8. A zero return means no entity was allocated, and nothing is
                // spawned.
                AllocEntity_np3(c, m);
                // The new entity is kept in S0, the register the prologue preserves, so it
                // survives the calls that follow.
                c.S0 = c.V0;
                // Check if $s0 == 0 (function return value)
                if (c.S0 == 0u) {
                    c.A0 = 73u;
                } else {
                    // Load 0x49 into $a0
                    c.A0 = 73u;
                    // Load $s1 into $a1 (param 2: entity pointer)
                    c.A1 = c.S1;
                    // Load $s0 into $a2
                    c.A2 = c.S0;
                    c.RA = 2149361716u; // 0x801CA834
                    // Creates an entity of type 73 (A0) from this entity (A1) into the slot in A2.
                    // The offsets that follow move it relative to where that call placed it.
                    CreateEntityFromEntity_np3(c, m);
                    // Load entity flags from $s1 + 0x14
                    c.V0 = mem.ReadU16((c.S1) + 20u);
                    // Facing nonzero puts the drop 16 to the right on 0x2, otherwise 16 to the
                    // left; 0x6 is moved by 12 either way.
                    if (c.V0 != 0u) {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Add $v0 with 0x10 into $v0 (entity X position)
                        c.V0 = c.V0 + 16u;
                    } else {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Subtract $v0 with 0x10 into $v0 (entity X position)
                        c.V0 = c.V0 - 16u;
                    }
                    // Store $v0 to $s0 + 0x2 (entity X position)
                    mem.WriteU16((c.S0) + 2u, (ushort)c.V0);
                    // Load halfword from $s0 + 0x6
                    c.V0 = mem.ReadU16((c.S0) + 6u);
                    // Add $v0 with 0xc into $v0
                    c.V0 = c.V0 + 12u;
                    // Store $v0 to $s0 + 0x6
                    mem.WriteU16((c.S0) + 6u, (ushort)c.V0);
                }
            }
            c.RA = 2149361784u; // 0x801CA878
            // Bit 0 of the side to the player must equal the halfword at 0x80070000 + 0x33EC =
            // 0x800733EC. Otherwise the step does not change.
            GetSideToPlayer_np3(c, m);
            // Load 0x80070000 into $v1
            c.V1 = 2147942400u;
            // Load halfword from $v1 + 0x33ec
            c.V1 = mem.ReadU16((c.V1) + 13292u);
            // AND $v0 with 0x1 into $s0
            c.S0 = c.V0 & 1u;
            // Check if $v1 == $s0
            if (c.V1 != c.S0) {
                goto __switch_label_9;
            }
            c.RA = 2149361812u; // 0x801CA894
            // Signed compare, so a negative result also counts as under 128. When it holds, facing
            // becomes the opposite of the side bit and step 3 is set.
            GetDistanceToPlayerX_np3(c, m);
            // Set $v0 to 1 if $v0 is less than 0x80 (delta X)
            c.V0 = (((int)c.V0 < 128) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                // XOR $s0 with 0x1 into $v0
                c.V0 = c.S0 ^ 1u;
                goto __switch_label_9;
            }
            // XOR $s0 with 0x1 into $v0
            c.V0 = c.S0 ^ 1u;
            // Store $v0 to $s1 + 0x14 (entity flags)
            mem.WriteU16((c.S1) + 20u, (ushort)c.V0);
            // Load 0x3 into $a0
            c.A0 = 3u;
            c.RA = 2149361836u; // 0x801CA8AC
            SetStep_np3(c, m);
            goto __switch_label_9;
        // Step handler: moves at 0xC000 and leaves drops 18 from the origin instead of 16. It
        // switches to step 4 when the distance is under 40.
        __switch_label_3: // 0x801ca8b4
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x267c (9852) to $a0
            c.A0 = c.A0 + 9852u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149361860u; // 0x801CA8C4
            AnimateEntity_np3(c, m);
            // Check if $v0 == 0 (function return value)
            if (c.V0 == 0u) {
                c.RA = 2149361876u; // 0x801CA8D4
                // The animation call returning zero is the only time facing is re-aimed at the
                // player in this step.
                GetSideToPlayer_np3(c, m);
                // AND $v0 with 0x1 into $v0
                c.V0 = c.V0 & 1u;
                // XOR $v0 with 0x1 into $v0
                c.V0 = c.V0 ^ 1u;
                // Store $v0 to $s1 + 0x14 (entity flags)
                mem.WriteU16((c.S1) + 20u, (ushort)c.V0);
            }
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x25e4 (9700) to $a0
            c.A0 = c.A0 + 9700u;
            c.RA = 2149361904u; // 0x801CA8F0
            UnkCollisionFunc2_np3(c, m);
            // Load entity flags from $s1 + 0x14
            c.V0 = mem.ReadU16((c.S1) + 20u);
            // 0xFFFF0000 | 0x4000 = 0xFFFF4000, which is -0xC000, twice the magnitude used in step
            // 2.
            if (c.V0 != 0u) {
                // Load 0xc000 into $v0
                c.V0 = 49152u;
            } else {
                // Load 0xc000 into $v0
                c.V0 = 49152u;
                // Load 0xffff0000 into $v0
                c.V0 = 4294901760u;
                // OR $v0 with 0x4000 into $v0
                c.V0 = c.V0 | 16384u;
            }
            // Store $v0 to $s1 + 0x8
            mem.WriteU32((c.S1) + 8u, c.V0);
            c.RA = 2149361936u; // 0x801CA910
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            // AND $v0 with 0x3F
            c.V0 = c.V0 & 63u;
            // Check if $v0 == 0 (AND result)
            if (c.V0 == 0u) {
                // Load 0x80080000 into $a0
                c.A0 = 2148007936u; // 0x80080000
                // Subtract $a0 with 0x27A8 into $a0
                c.A0 = c.A0 - 10152u;
                // Load $a0 + 0x1780 into $a1
                c.A1 = c.A0 + 6016u;
                c.RA = 2149361964u; // 0x801CA92C
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // Check if $s0 == 0 (function return value)
                if (c.S0 == 0u) {
                    c.A0 = 73u;
                } else {
                    // Load 0x49 into $a0
                    c.A0 = 73u;
                    // Load $s1 into $a1 (param 2: entity pointer)
                    c.A1 = c.S1;
                    // Load $s0 into $a2
                    c.A2 = c.S0;
                    c.RA = 2149361988u; // 0x801CA944
                    CreateEntityFromEntity_np3(c, m);
                    // Load entity flags from $s1 + 0x14
                    c.V0 = mem.ReadU16((c.S1) + 20u);
                    if (c.V0 != 0u) {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Add $v0 with 0x12 into $v0 (entity X position)
                        c.V0 = c.V0 + 18u;
                    } else {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Subtract $v0 with 0x12 into $v0 (entity X position)
                        c.V0 = c.V0 - 18u;
                    }
                    // Store $v0 to $s0 + 0x2 (entity X position)
                    mem.WriteU16((c.S0) + 2u, (ushort)c.V0);
                    // Load halfword from $s0 + 0x6
                    c.V0 = mem.ReadU16((c.S0) + 6u);
                    // Add $v0 with 0xc into $v0
                    c.V0 = c.V0 + 12u;
                    // Store $v0 to $s0 + 0x6
                    mem.WriteU16((c.S0) + 6u, (ushort)c.V0);
                }
            }
            c.RA = 2149362056u; // 0x801CA988
            // Signed compare against 40, again measured from GetDistanceToPlayerX.
            GetDistanceToPlayerX_np3(c, m);
            // Set $v0 to 1 if $v0 is less than 0x28 (delta X)
            c.V0 = (((int)c.V0 < 40) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                goto __switch_label_9;
            }
            // Load 0x4 into $a0
            c.A0 = 4u;
            c.RA = 2149362076u; // 0x801CA99C
            SetStep_np3(c, m);
            goto __switch_label_9;
        // Step handler: plays an animation. Sound 0x60B plays only when the animation result has
        // bit 0x80 set and the halfword at 0x50 equals 10.
        __switch_label_4: // 0x801ca9a4
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x25fc (9724) to $a0
            c.A0 = c.A0 + 9724u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149362100u; // 0x801CA9B4
            AnimateEntity_np3(c, m);
            c.S0 = c.V0;
            // AND $s0 with 0x80
            c.V0 = c.S0 & 128u;
            // Check if $v0 == 0 (AND result)
            if (c.V0 == 0u) {
                // Load 0xa into $v0
                c.V0 = 10u;
            } else {
                // Load 0xa into $v0
                c.V0 = 10u;
                // Load halfword from $s1 + 0x50
                c.V1 = mem.ReadU16((c.S1) + 80u);
                // Check if halfword from $s1 + 0x50 is equal to $v0
                if (c.V1 == c.V0) {
                    c.A0 = 1547u;
                    c.RA = 2149362140u; // 0x801CA9DC
                    PlaySfxPositional_np3(c, m);
                }
            }
            // Check if $s0 == 0
            if (c.S0 != 0u) {
                // A nonzero animation result keeps the step. Zero falls through into
                // __switch_label_5 and returns to step 1.
                goto __switch_label_9;
            }
        // Also reached from the handler at __switch_label_1 when its collision result has bit 0
        // set.
        __switch_label_5: // 0x801ca9e4
            // Load 0x1 into $a0
            c.A0 = 1u;
            c.RA = 2149362156u; // 0x801CA9EC
            SetStep_np3(c, m);
            goto __switch_label_9;
        // Step handler: on the first frame it spawns one type-74 entity facing the player. 0x2e is
        // advanced even if allocation failed, so the spawn is tried only once per entry to the
        // step.
        __switch_label_6: // 0x801ca9f4
            // Load halfword from $s1 + 0x2e
            c.V0 = mem.ReadU16((c.S1) + 46u);
            // Check if halfword from $s1 + 0x2e is equal to 0 (sub-step index)
            if (c.V0 == 0u) {
                // Load 0x80080000 into $a0
                c.A0 = 2148007936u; // 0x80080000
                // Subtract $a0 with 0x27A8 into $a0
                c.A0 = c.A0 - 10152u;
                // Load $a0 + 0x1780 into $a1
                c.A1 = c.A0 + 6016u;
                c.RA = 2149362196u; // 0x801CAA14
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // Check if $s0 == 0 (function return value)
                if (c.S0 == 0u) {
                    c.A0 = 74u;
                } else {
                    // Load 0x4a into $a0
                    c.A0 = 74u;
                    // Load $s1 into $a1 (param 2: entity pointer)
                    c.A1 = c.S1;
                    // Load $s0 into $a2
                    c.A2 = c.S0;
                    c.RA = 2149362220u; // 0x801CAA2C
                    CreateEntityFromEntity_np3(c, m);
                    c.RA = 2149362228u; // 0x801CAA34
                    // The new entity's 0x14 takes bit 0 of the side to the player, while S1's own
                    // 0x14 is left alone.
                    GetSideToPlayer_np3(c, m);
                    // AND $v0 with 0x1 into $v0
                    c.V0 = c.V0 & 1u;
                    // Store $v0 to $s0 + 0x14 (entity flags)
                    mem.WriteU16((c.S0) + 20u, (ushort)c.V0);
                }
                // Load halfword from $s1 + 0x2e
                c.V0 = mem.ReadU16((c.S1) + 46u);
                // Add $v0 with 0x1 into $v0
                c.V0 = c.V0 + 1u;
                // Store sub-step index to $s1 + 0x2e
                mem.WriteU16((c.S1) + 46u, (ushort)c.V0);
            }
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x2620 (9760) to $a0
            c.A0 = c.A0 + 9760u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149362268u; // 0x801CAA5C
            AnimateEntity_np3(c, m);
            // Check if $v0 == 0 (function return value)
            if (c.V0 != 0u) {
                goto __switch_label_9;
            }
            // Load 0x1 into $a0
            c.A0 = 1u;
            c.RA = 2149362284u; // 0x801CAA6C
            // 0x2e is increased after SetStep, so whatever SetStep leaves there ends up one
            // higher.
            SetStep_np3(c, m);
            // Load halfword from $s1 + 0x2e
            c.V0 = mem.ReadU16((c.S1) + 46u);
            // Add $v0 with 0x1 into $v0
            c.V0 = c.V0 + 1u;
            // Store sub-step index to $s1 + 0x2e
            mem.WriteU16((c.S1) + 46u, (ushort)c.V0);
            goto __switch_label_9;
        // Step handler with three phases: first-frame setup, effects driven by the halfword at
        // 0x50, and cleanup when the animation ends. The cleanup spawns a type-2 entity and sets a
        // 64-frame timer for the next step.
        __switch_label_7: // 0x801caa80
            // Load halfword from $s1 + 0x2e
            c.V0 = mem.ReadU16((c.S1) + 46u);
            // Check if halfword from $s1 + 0x2e is equal to 0 (sub-step index)
            if (c.V0 != 0u) {
                // Load 0x4 into $a0
                c.A0 = 4u;
            } else {
                // Load 0x4 into $a0
                c.A0 = 4u;
                // Load 0x80040000 into $v0
                c.V0 = 2147745792u;
                // Load word from $v0 - 0x3848
                c.V0 = mem.ReadU32((c.V0) - 14408u);
                // Load 0x14 into $a1
                c.A1 = 20u;
                c.RA = 2149362340u; // 0x801CAAA4
                // Indirect call through the guest function pointer stored at 0x80040000 - 0x3848 =
                // 0x8003C7B8, with A0 = 4 and A1 = 20. Only the low halfword of the result is
                // used, sign-extended.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Shift $v0 left by 0x10 bits
                c.V0 = c.V0 << (int)0x10;
                // Sign-extend the halfword into $a1
                c.A1 = (uint)((int)c.V0 >> 16);
                // Load 0xffffffff into $v0
                c.V0 = unchecked((uint)-1);
                // Check if $a1 is equal to $v0
                if (c.A1 != c.V0) {
                    // Shift $a1 left by 0x1 bits into $v0
                    c.V0 = c.A1 << (int)1;
                } else {
                    // Shift $a1 left by 0x1 bits into $v0
                    c.V0 = c.A1 << (int)1;
                    // Load $s1 into $a0 (param 1: entity pointer)
                    c.A0 = c.S1;
                    c.RA = 2149362368u; // 0x801CAAC0
                    // A result of 0xFFFF (-1) destroys the entity. The jump past __switch_label_9
                    // means no fields of it are written afterwards.
                    DestroyEntity_np3(c, m);
                    goto __dispatch_end_0;
                }
                // Add $v0 and $a1 into $v0
                c.V0 = c.V0 + c.A1;
                // Shift $v0 left by 0x2 bits into $v0
                c.V0 = c.V0 << (int)2;
                // Add $v0 and $a1 into $v0
                c.V0 = c.V0 + c.A1;
                // Shift $v0 left by 0x2 bits into $v0
                c.V0 = c.V0 << (int)2;
                // Load 0x80080000 into $v1
                c.V1 = 2148007936u;
                // Load $v1 + 0x6fec (28652) into $v1
                c.V1 = c.V1 + 28652u;
                // Load $v0 + $v1 into $s0
                c.S0 = c.V0 + c.V1;
                // Load halfword from $s1 + 0x2e
                c.A0 = mem.ReadU16((c.S1) + 46u);
                // Load entity flags from $s1 + 0x34
                c.V0 = mem.ReadU32((c.S1) + 52u);
                // Load 0x800000 into $v1
                c.V1 = 8388608u;
                // Store $a1 to $s1 + 0x64
                mem.WriteU32((c.S1) + 100u, c.A1);
                // Store $s0 to $s1 + 0x7c
                mem.WriteU32((c.S1) + 124u, c.S0);
                // Increment $a0 by 1
                c.A0 = c.A0 + 1u;
                // OR $v0 with $v1
                c.V0 = c.V0 | c.V1;
                // Store $v0 to $s1 + 0x34 (entity flags)
                mem.WriteU32((c.S1) + 52u, c.V0);
                // Store sub-step index to $s1 + 0x2e
                mem.WriteU16((c.S1) + 46u, (ushort)c.A0);
            }
            // Load halfword from $s1 + 0x50
            c.V0 = mem.ReadU16((c.S1) + 80u);
            // Compare halfword from $s1 + 0x50 with 0xD
            c.V0 = ((c.V0 < 13u) ? 1u : 0u);
            // Check if $v0 == 0 (comparison result is false/0)
            if (c.V0 != 0u) {
                // Load 0x80040000 into $v0
                c.V0 = 2147745792u;
                // Load word from $v0 - 0x3668
                c.V0 = mem.ReadU32((c.V0) - 13928u);
                // AND $v0 with 0x7
                c.V0 = c.V0 & 7u;
                // Check if $v0 == 0 (AND result)
                if (c.V0 == 0u) {
                    // Load 0x749 into $a0
                    c.A0 = 1865u;
                    // This spawn uses the byte at 0x84 for the new entity's 0x14. Its X offset of
                    // 4 has the opposite sign from the blood drops. Byte 0x84 flips between 0 and
                    // 1 after every attempt.
                    c.RA = 2149362492u; // 0x801CAB3C
                    PlaySfxPositional_np3(c, m);
                    // Load 0x80080000 into $a0
                    c.A0 = 2148007936u; // 0x80080000
                    // Subtract $a0 with 0x27A8 into $a0
                    c.A0 = c.A0 - 10152u;
                    // Load $a0 + 0x1780 into $a1
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149362508u; // 0x801CAB4C
                    AllocEntity_np3(c, m);
                    c.S0 = c.V0;
                    // Check if $s0 == 0 (function return value)
                    if (c.S0 == 0u) {
                        c.A0 = 74u;
                    } else {
                        // Load 0x4a into $a0
                        c.A0 = 74u;
                        // Load $s1 into $a1 (param 2: entity pointer)
                        c.A1 = c.S1;
                        // Load $s0 into $a2
                        c.A2 = c.S0;
                        c.RA = 2149362532u; // 0x801CAB64
                        CreateEntityFromEntity_np3(c, m);
                        // Load byte from $s1 + 0x84
                        c.V0 = mem.ReadU8((c.S1) + 132u);
                        // Store $v0 to $s0 + 0x14 (entity flags)
                        mem.WriteU16((c.S0) + 20u, (ushort)c.V0);
                        // Load entity flags from $s1 + 0x14
                        c.V0 = mem.ReadU16((c.S1) + 20u);
                        if (c.V0 != 0u) {
                            // Load entity X position from $s0 + 0x2
                            c.V0 = mem.ReadU16((c.S0) + 2u);
                            // Subtract $v0 with 0x4 into $v0 (entity X position)
                            c.V0 = c.V0 - 4u;
                        } else {
                            // Load entity X position from $s0 + 0x2
                            c.V0 = mem.ReadU16((c.S0) + 2u);
                            // Add $v0 with 0x4 into $v0 (entity X position)
                            c.V0 = c.V0 + 4u;
                        }
                        // Store $v0 to $s0 + 0x2 (entity X position)
                        mem.WriteU16((c.S0) + 2u, (ushort)c.V0);
                        // Load halfword from $s0 + 0x6
                        c.V0 = mem.ReadU16((c.S0) + 6u);
                        // Add $v0 with 0x4 into $v0
                        c.V0 = c.V0 + 4u;
                        // Store $v0 to $s0 + 0x6
                        mem.WriteU16((c.S0) + 6u, (ushort)c.V0);
                    }
                    // Load byte from $s1 + 0x84
                    c.V0 = mem.ReadU8((c.S1) + 132u);
                    // XOR $v0 with 0x1 into $v0
                    c.V0 = c.V0 ^ 1u;
                    // Store $v0 to $s1 + 0x84
                    mem.WriteU8((c.S1) + 132u, (byte)c.V0);
                }
                // Store $zero to $s1 + 0x80
                mem.WriteU16((c.S1) + 128u, (ushort)0);
            } else {
                // Load entity timer / animation duration from $s1 + 0x80
                c.V0 = (uint)(short)mem.ReadU16((c.S1) + 128u);
                // Check if entity timer / animation duration from $s1 + 0x80 is equal to 0
                if (c.V0 == 0u) {
                    c.A0 = 1865u;
                    c.RA = 2149362652u; // 0x801CABDC
                    PlaySfxPositional_np3(c, m);
                }
                // Load entity timer / animation duration from $s1 + 0x80 (entity.timer)
                c.V0 = mem.ReadU16((c.S1) + 128u);
                // Load 0x80040000 into $v1
                c.V1 = 2147745792u;
                // Load word from $v1 - 0x3668
                c.V1 = mem.ReadU32((c.V1) - 13928u);
                // Add $v0 with 0x1 into $v0
                c.V0 = c.V0 + 1u;
                // AND $v1 with 0x3
                c.V1 = c.V1 & 3u;
                // Only frames where the gate word's low two bits are zero reach the primitive
                // lookup, and the 0x84 toggle happens only on those frames.
                if (c.V1 != 0u) {
                    // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
                    mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
                } else {
                    // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
                    mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
                    // Load word from $s1 + 0x7c
                    c.A0 = mem.ReadU32((c.S1) + 124u);
                    // Load 0x2 into $a1
                    c.A1 = 2u;
                    c.RA = 2149362692u; // 0x801CAC04
                    // Looks up from the word at 0x7c with A1 = 2. A zero result skips the poly
                    // update, but 0x84 is toggled either way.
                    FindFirstUnkPrim2_np3(c, m);
                    c.S0 = c.V0;
                    // Check if $s0 == 0 (function return value)
                    if (c.S0 != 0u) {
                        // Load $s0 into $a0
                        c.A0 = c.S0;
                        c.RA = 2149362712u; // 0x801CAC18
                        // After UnkPolyFunc2, the word at offset 0 of the found item is used as a
                        // pointer, and the 0x84 byte is copied to offset 0x28 of what it points
                        // to.
                        UnkPolyFunc2_np3(c, m);
                        // Load word from $s0
                        c.V1 = mem.ReadU32((c.S0) + 0u);
                        // Load byte from $s1 + 0x84
                        c.V0 = mem.ReadU8((c.S1) + 132u);
                        // Store byte to $v1 + 0x28
                        mem.WriteU8((c.V1) + 40u, (byte)c.V0);
                    }
                    // Load byte from $s1 + 0x84
                    c.V0 = mem.ReadU8((c.S1) + 132u);
                    // XOR $v0 with 0x1 into $v0
                    c.V0 = c.V0 ^ 1u;
                    // Store $v0 to $s1 + 0x84
                    mem.WriteU8((c.S1) + 132u, (byte)c.V0);
                }
            }
            // Load entity flags from $s1 + 0x34
            c.V0 = mem.ReadU32((c.S1) + 52u);
            // Load 0x800000 into $v1
            c.V1 = 8388608u;
            // AND $v0 with $v1
            c.V0 = c.V0 & c.V1;
            // Check if $v0 == 0 (AND result)
            if (c.V0 != 0u) {
                // Load word from $s1 + 0x7c
                c.S0 = mem.ReadU32((c.S1) + 124u);
                // Check if $s0 == 0
                if (c.S0 != 0u) {
                    // Walks the chain that starts at 0x7c, using the word at offset 0 of each node
                    // as the next pointer. It stops on a zero pointer; an empty start pointer
                    // skips the walk.
                    do {
                        // Polled once per node so emulated interrupts are still serviced while the
                        // chain is walked.
                        Interrupts.Poll(c, m);
                        // Load byte from $s0 + 0x2b
                        c.V0 = mem.ReadU8((c.S0) + 43u);
                        // AND $v0 with 0x8
                        c.V0 = c.V0 & 8u;
                        // Check if $v0 == 0 (AND result)
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149362808u; // 0x801CAC78
                            // func_801C53AC is called only for nodes whose byte at 0x2b has bit
                            // 0x08 set.
                            func_801C53AC_np3(c, m);
                        }
                        // Load word from $s0 + 0x0
                        c.S0 = mem.ReadU32((c.S0) + 0u);
                        // Check if $s0 == 0
                    } while (c.S0 != 0u);
                }
            }
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x2634 (9780) to $a0
            c.A0 = c.A0 + 9780u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149362840u; // 0x801CAC98
            // Zero from the animation call marks the end of this step. Any nonzero result keeps
            // the entity here.
            AnimateEntity_np3(c, m);
            // Check if $v0 == 0 (function return value)
            if (c.V0 != 0u) {
                goto __switch_label_9;
            }
            // Load 0x80080000 into $a0
            c.A0 = 2148007936u; // 0x80080000
            // Subtract $a0 with 0x27A8 into $a0
            c.A0 = c.A0 - 10152u;
            // Load $a0 + 0x1780 into $a1
            c.A1 = c.A0 + 6016u;
            c.RA = 2149362864u; // 0x801CACB0
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            // Check if $s0 == 0 (function return value)
            if (c.S0 != 0u) {
                // Load 0x2 into $a0
                c.A0 = 2u;
                // Load $s1 into $a1 (param 2: entity pointer)
                c.A1 = c.S1;
                // Load $s0 into $a2
                c.A2 = c.S0;
                c.RA = 2149362888u; // 0x801CACC8
                // Type-2 entity: 0x30 is set to 2 and 0x6 raised by 16. Its X is moved 8 against
                // the facing direction, the same sign rule as the 4-unit spawn above.
                CreateEntityFromEntity_np3(c, m);
                // Load halfword from $s0 + 0x6
                c.V0 = mem.ReadU16((c.S0) + 6u);
                // Load 0x2 into $v1
                c.V1 = 2u;
                // Store $v1 to $s0 + 0x30
                mem.WriteU16((c.S0) + 48u, (ushort)c.V1);
                // Add $v0 with 0x10 into $v0
                c.V0 = c.V0 + 16u;
                // Store $v0 to $s0 + 0x6
                mem.WriteU16((c.S0) + 6u, (ushort)c.V0);
                // Load entity flags from $s1 + 0x14
                c.V0 = mem.ReadU16((c.S1) + 20u);
                if (c.V0 != 0u) {
                    // Load entity X position from $s0 + 0x2
                    c.V0 = mem.ReadU16((c.S0) + 2u);
                    // Subtract $v0 with 0x8 into $v0 (entity X position)
                    c.V0 = c.V0 - 8u;
                } else {
                    // Load entity X position from $s0 + 0x2
                    c.V0 = mem.ReadU16((c.S0) + 2u);
                    // Add $v0 with 0x8 into $v0 (entity X position)
                    c.V0 = c.V0 + 8u;
                }
                // Store $v0 to $s0 + 0x2 (entity X position)
                mem.WriteU16((c.S0) + 2u, (ushort)c.V0);
            }
            // Load 0x693 into $a0
            c.A0 = 1683u;
            // Load 0x40 into $v0
            c.V0 = 64u;
            // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
            mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
            // Store $zero to $s1 + 0x56
            mem.WriteU16((c.S1) + 86u, (ushort)0);
            c.RA = 2149362972u; // 0x801CAD1C
            // The timer 0x80 is set to 64 and 0x56 cleared before the sound. The cleared 0x56
            // sends __switch_label_9 down its first branch this frame.
            PlaySfxPositional_np3(c, m);
            // Load halfword from $s1 + 0x2c
            c.V0 = mem.ReadU16((c.S1) + 44u);
            // Add $v0 with 0x1 into $v0
            c.V0 = c.V0 + 1u;
            // Store $v0 to $s1 + 0x2c
            mem.WriteU16((c.S1) + 44u, (ushort)c.V0);
            // The step index at 0x2c is incremented in place instead of through SetStep.
            goto __switch_label_9;
        // Step handler: repeats the chain walk, then counts the timer down. It was set to 64 by
        // the previous handler, so the entity is destroyed on the 64th frame here.
        __switch_label_8: // 0x801cad30
            // Load entity flags from $s1 + 0x34
            c.V0 = mem.ReadU32((c.S1) + 52u);
            // Load 0x800000 into $v1
            c.V1 = 8388608u;
            // AND $v0 with $v1
            c.V0 = c.V0 & c.V1;
            // Check if $v0 == 0 (AND result)
            if (c.V0 != 0u) {
                // Load word from $s1 + 0x7c
                c.S0 = mem.ReadU32((c.S1) + 124u);
                // Check if $s0 == 0
                if (c.S0 != 0u) {
                    do {
                        Interrupts.Poll(c, m);
                        // Load byte from $s0 + 0x2b
                        c.V0 = mem.ReadU8((c.S0) + 43u);
                        // AND $v0 with 0x8
                        c.V0 = c.V0 & 8u;
                        // Check if $v0 == 0 (AND result)
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149363056u; // 0x801CAD70
                            func_801C53AC_np3(c, m);
                        }
                        // Load word from $s0 + 0x0
                        c.S0 = mem.ReadU32((c.S0) + 0u);
                        // Check if $s0 == 0
                    } while (c.S0 != 0u);
                }
            }
            // Load entity timer / animation duration from $s1 + 0x80 (entity.timer)
            c.V0 = mem.ReadU16((c.S1) + 128u);
            // Subtract $v0 with 0x1 into $v0
            c.V0 = c.V0 - 1u;
            // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
            mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
            // Shift $v0 left by 0x10 bits
            c.V0 = c.V0 << (int)0x10;
            // Check if $v0 == 0 (entity timer / animation duration)
            if (c.V0 == 0u) {
                // Load $s1 into $a0 (param 1: entity pointer)
                c.A0 = c.S1;
                c.RA = 2149363108u; // 0x801CADA4
                DestroyEntity_np3(c, m);
            }
        // Shared tail. (ushort)(0x56 - 11) < 2 holds only for 11 and 12; 10 gives 0xFFFF and 13
        // gives 2. Those two values select 0x46 = 18, 0x47 = 12 and -20 (0xFFEC) in both 0x10 and
        // 0x12. Any other value gives 4, 22, 1 and 4.
        __switch_label_9: // 0x801cada4
            // Load AttackInfo.damage from $s1 + 0x56 (AttackInfo.damage)
            c.V0 = mem.ReadU16((c.S1) + 86u);
            // Subtract $v0 with 0xb into $v0 (AttackInfo.damage)
            c.V0 = c.V0 - 11u;
            // Set $v0 to 1 if $v0 is less than 0x2 (AttackInfo.damage)
            c.V0 = (((ushort)c.V0 < 2u) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Load 0x4 into $v0
                c.V0 = 4u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0x16 into $v0
                c.V0 = 22u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0x1 into $v0
                c.V0 = 1u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
                // Load 0x4 into $v0
                c.V0 = 4u;
            } else {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0xc into $v0
                c.V0 = 12u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0xfffffff4 into $v0
                c.V0 = 4294967284u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
            }
            // Store $v0 to $s1 + 0x12
            mem.WriteU16((c.S1) + 18u, (ushort)c.V0);
        // Only the -1 result in the step-7 setup jumps here directly, skipping the tail above.
        __dispatch_end_0: ;
            // Restore $ra from $sp + 0x18
            c.RA = mem.ReadU32((c.SP) + 24u);
            // Restore $s1 from $sp + 0x14
            c.S1 = mem.ReadU32((c.SP) + 20u);
            // Restore $s0 from $sp + 0x10
            c.S0 = mem.ReadU32((c.SP) + 16u);
            // Add 0x20 to $sp
            c.SP = c.SP + 32u;
        }
#endif

        /// <summary>
        /// Entry at guest address 0x801CA9E4: runs __switch_label_5, the shared tail and the
        /// epilogue of EntityBloodyZombie_np3. It expects S1 to hold the entity and SP to point at
        /// the 32-byte frame that function's prologue built. It pops that frame on exit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CA9E4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Load 0x1 into $a0
            c.A0 = 1u;
            c.RA = 2149362156u; // 0x801CA9EC
            SetStep_np3(c, m);
            // Load AttackInfo.damage from $s1 + 0x56 (AttackInfo.damage)
            c.V0 = mem.ReadU16((c.S1) + 86u);
            // Subtract $v0 with 0xb into $v0 (AttackInfo.damage)
            c.V0 = c.V0 - 11u;
            // Set $v0 to 1 if $v0 is less than 0x2 (AttackInfo.damage)
            c.V0 = (((ushort)c.V0 < 2u) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Load 0x4 into $v0
                c.V0 = 4u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0x16 into $v0
                c.V0 = 22u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0x1 into $v0
                c.V0 = 1u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
                // Load 0x4 into $v0
                c.V0 = 4u;
            } else {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0xc into $v0
                c.V0 = 12u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0xfffffff4 into $v0
                c.V0 = 4294967284u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
            }
            // Store $v0 to $s1 + 0x12
            mem.WriteU16((c.S1) + 18u, (ushort)c.V0);
            // Restore $ra from $sp + 0x18
            c.RA = mem.ReadU32((c.SP) + 24u);
            // Restore $s1 from $sp + 0x14
            c.S1 = mem.ReadU32((c.SP) + 20u);
            // Restore $s0 from $sp + 0x10
            c.S0 = mem.ReadU32((c.SP) + 16u);
            // Add 0x20 to $sp
            c.SP = c.SP + 32u;
        }

#if false // Left out of the build (see README): needs func_801C53AC_np3, which nothing defines
        /// <summary>
        /// Entry at guest address 0x801CAC38: the step-7 chain walk, end-of-animation cleanup,
        /// shared tail and epilogue. It has the same S1 and SP preconditions as func_801CA9E4 and
        /// also pops the frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CAC38(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Load entity flags from $s1 + 0x34
            c.V0 = mem.ReadU32((c.S1) + 52u);
            // Load 0x800000 into $v1
            c.V1 = 8388608u;
            // AND $v0 with $v1
            c.V0 = c.V0 & c.V1;
            // Check if $v0 == 0 (AND result)
            if (c.V0 != 0u) {
                // Load word from $s1 + 0x7c
                c.S0 = mem.ReadU32((c.S1) + 124u);
                // Check if $s0 == 0
                if (c.S0 != 0u) {
                    do {
                        Interrupts.Poll(c, m);
                        // Load byte from $s0 + 0x2b
                        c.V0 = mem.ReadU8((c.S0) + 43u);
                        // AND $v0 with 0x8
                        c.V0 = c.V0 & 8u;
                        // Check if $v0 == 0 (AND result)
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149362808u; // 0x801CAC78
                            func_801C53AC_np3(c, m);
                        }
                        // Load word from $s0 + 0x0
                        c.S0 = mem.ReadU32((c.S0) + 0u);
                        // Check if $s0 == 0
                    } while (c.S0 != 0u);
                }
            }
            // Load 0x80180000 into $a0
            c.A0 = 2149056512u; // 0x80180000
            // Add 0x2634 (9780) to $a0
            c.A0 = c.A0 + 9780u;
            // Load $s1 into $a1 (param 2: entity pointer)
            c.A1 = c.S1;
            c.RA = 2149362840u; // 0x801CAC98
            AnimateEntity_np3(c, m);
            // Check if $v0 == 0 (function return value)
            if (c.V0 == 0u) {
                // Load 0x80080000 into $a0
                c.A0 = 2148007936u; // 0x80080000
                // Subtract $a0 with 0x27A8 into $a0
                c.A0 = c.A0 - 10152u;
                // Load $a0 + 0x1780 into $a1
                c.A1 = c.A0 + 6016u;
                c.RA = 2149362864u; // 0x801CACB0
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // Check if $s0 == 0 (function return value)
                if (c.S0 != 0u) {
                    // Load 0x2 into $a0
                    c.A0 = 2u;
                    // Load $s1 into $a1 (param 2: entity pointer)
                    c.A1 = c.S1;
                    // Load $s0 into $a2
                    c.A2 = c.S0;
                    c.RA = 2149362888u; // 0x801CACC8
                    CreateEntityFromEntity_np3(c, m);
                    // Load halfword from $s0 + 0x6
                    c.V0 = mem.ReadU16((c.S0) + 6u);
                    // Load 0x2 into $v1
                    c.V1 = 2u;
                    // Store $v1 to $s0 + 0x30
                    mem.WriteU16((c.S0) + 48u, (ushort)c.V1);
                    // Add $v0 with 0x10 into $v0
                    c.V0 = c.V0 + 16u;
                    // Store $v0 to $s0 + 0x6
                    mem.WriteU16((c.S0) + 6u, (ushort)c.V0);
                    // Load entity flags from $s1 + 0x14
                    c.V0 = mem.ReadU16((c.S1) + 20u);
                    if (c.V0 != 0u) {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Subtract $v0 with 0x8 into $v0 (entity X position)
                        c.V0 = c.V0 - 8u;
                    } else {
                        // Load entity X position from $s0 + 0x2
                        c.V0 = mem.ReadU16((c.S0) + 2u);
                        // Add $v0 with 0x8 into $v0 (entity X position)
                        c.V0 = c.V0 + 8u;
                    }
                    // Store $v0 to $s0 + 0x2 (entity X position)
                    mem.WriteU16((c.S0) + 2u, (ushort)c.V0);
                }
                // Load 0x693 into $a0
                c.A0 = 1683u;
                // Load 0x40 into $v0
                c.V0 = 64u;
                // Store $v0 to $s1 + 0x80 (entity timer / animation duration)
                mem.WriteU16((c.S1) + 128u, (ushort)c.V0);
                // Store $zero to $s1 + 0x56
                mem.WriteU16((c.S1) + 86u, (ushort)0);
                c.RA = 2149362972u; // 0x801CAD1C
                PlaySfxPositional_np3(c, m);
                // Load halfword from $s1 + 0x2c
                c.V0 = mem.ReadU16((c.S1) + 44u);
                // Add $v0 with 0x1 into $v0
                c.V0 = c.V0 + 1u;
                // Store $v0 to $s1 + 0x2c
                mem.WriteU16((c.S1) + 44u, (ushort)c.V0);
            }
            // Load AttackInfo.damage from $s1 + 0x56 (AttackInfo.damage)
            c.V0 = mem.ReadU16((c.S1) + 86u);
            // Subtract $v0 with 0xb into $v0 (AttackInfo.damage)
            c.V0 = c.V0 - 11u;
            // Set $v0 to 1 if $v0 is less than 0x2 (AttackInfo.damage)
            c.V0 = (((ushort)c.V0 < 2u) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Load 0x4 into $v0
                c.V0 = 4u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0x16 into $v0
                c.V0 = 22u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0x1 into $v0
                c.V0 = 1u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
                // Load 0x4 into $v0
                c.V0 = 4u;
            } else {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0xc into $v0
                c.V0 = 12u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0xfffffff4 into $v0
                c.V0 = 4294967284u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
            }
            // Store $v0 to $s1 + 0x12
            mem.WriteU16((c.S1) + 18u, (ushort)c.V0);
            // Restore $ra from $sp + 0x18
            c.RA = mem.ReadU32((c.SP) + 24u);
            // Restore $s1 from $sp + 0x14
            c.S1 = mem.ReadU32((c.SP) + 20u);
            // Restore $s0 from $sp + 0x10
            c.S0 = mem.ReadU32((c.SP) + 16u);
            // Add 0x20 to $sp
            c.SP = c.SP + 32u;
        }
#endif

        /// <summary>
        /// Entry at guest address 0x801CADA4: only the shared tail and epilogue. S1 must hold the
        /// entity and SP the prologue's frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CADA4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Load AttackInfo.damage from $s1 + 0x56 (AttackInfo.damage)
            c.V0 = mem.ReadU16((c.S1) + 86u);
            // Subtract $v0 with 0xb into $v0 (AttackInfo.damage)
            c.V0 = c.V0 - 11u;
            // Set $v0 to 1 if $v0 is less than 0x2 (AttackInfo.damage)
            c.V0 = (((ushort)c.V0 < 2u) ? 1u : 0u);
            // Check if $v0 == 0
            if (c.V0 == 0u) {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Load 0x4 into $v0
                c.V0 = 4u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0x16 into $v0
                c.V0 = 22u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0x1 into $v0
                c.V0 = 1u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
                // Load 0x4 into $v0
                c.V0 = 4u;
            } else {
                // Load 0x12 into $v0
                c.V0 = 18u;
                // Store $v0 to $s1 + 0x46
                mem.WriteU8((c.S1) + 70u, (byte)c.V0);
                // Load 0xc into $v0
                c.V0 = 12u;
                // Store $v0 to $s1 + 0x47
                mem.WriteU8((c.S1) + 71u, (byte)c.V0);
                // Load 0xfffffff4 into $v0
                c.V0 = 4294967284u;
                // Store $v0 to $s1 + 0x10
                mem.WriteU16((c.S1) + 16u, (ushort)c.V0);
            }
            // Store $v0 to $s1 + 0x12
            mem.WriteU16((c.S1) + 18u, (ushort)c.V0);
            // Restore $ra from $sp + 0x18
            c.RA = mem.ReadU32((c.SP) + 24u);
            // Restore $s1 from $sp + 0x14
            c.S1 = mem.ReadU32((c.SP) + 20u);
            // Restore $s0 from $sp + 0x10
            c.S0 = mem.ReadU32((c.SP) + 16u);
            // Add 0x20 to $sp
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Entry at the epilogue alone. It restores RA, S1 and S0 from SP+24, +20 and +16 and
        /// releases 32 bytes, so SP must point at a frame laid out by that prologue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CADF4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Restore $ra from $sp + 0x18
            c.RA = mem.ReadU32((c.SP) + 24u);
            // Restore $s1 from $sp + 0x14
            c.S1 = mem.ReadU32((c.SP) + 20u);
            // Restore $s0 from $sp + 0x10
            c.S0 = mem.ReadU32((c.SP) + 16u);
            // Add 0x20 to $sp
            c.SP = c.SP + 32u;
        }
    }
}
