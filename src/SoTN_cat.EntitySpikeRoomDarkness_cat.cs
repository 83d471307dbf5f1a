/*
 * Four routines that run on an emulated register context c and memory m; each saves RA and the S
 * registers it uses in a frame below SP and restores them before returning. The three Entity
 * routines take an entity address in A0 and branch on its halfword at offset 44.
 * EntitySpikeRoomDarkness_cat fills the empty cells of two 768-entry tile arrays, fills two linked
 * records picked by an indirect call, then each frame spawns type-35 entities beside matching
 * slots and adjusts brightness. EntitySpikesDust_cat aims and moves an entity until its animation
 * ends, and EntitySpikesParts_cat launches a fragment whose start values come from flag bits and
 * bounces it. SpikesBreak_cat turns a tile index into pixel coordinates and spawns type 29, 6 and
 * 30 entities there, each placed through AllocEntity_cat and CreateEntityFromCurrentEntity_cat
 * with its position in halfwords 2 and 6.
 */
#pragma warning disable CS0164
#pragma warning disable CS0219
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Step 0 runs setup and then falls straight into step 1's per-frame work in the same call;
        /// step 1 does only the per-frame work; any other step runs only the final flag check. A
        /// nonzero flag byte, read before setup and again at the end, makes the entity destroy
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpikeRoomDarkness_cat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = ((ZalriVel.Runtime.Memory.PSMemory)m);
            // The 48-byte frame holds S0–S6 and RA at offsets 16–44; S3 keeps the entity pointer
            // across every call below.
            c.SP -= 48u;
            mem.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            // Halfword 44 of the entity selects the step: 0 goes to setup, 1 to the per-frame
            // loop, anything else to the final flag check.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.S2 = 0u;
                    goto L_800634D8;
                }
                c.S2 = 0u;
                goto L_80063644;
            }
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 4428u);
            c.RA = 2149284796u;
            // A0 points to the init data passed to InitializeEntity_cat.
            InitializeEntity_cat(c, m);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8(c.V0 - 16850u);
            // If the flag byte is already set, setup is skipped and the entity is destroyed at
            // once.
            if (c.V0 != 0u) {
                c.S2 = 0u;
                goto L_80063740;
            }
            c.S2 = 0u;
            // 4080 is the value written into every empty cell by the two fill loops below.
            c.A0 = 4080u;
            c.V0 = 216u;
            c.At = 2147942400u;
            // 216 is stored both as a halfword and as a word, at two separate shared addresses.
            mem.WriteU16(c.At + 13308u, (ushort)c.V0);
            c.V0 = 216u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29704u, c.V0);
        // Scans the 768 halfwords of the array whose address is read from memory and writes 4080
        // into every cell that is zero; nonzero cells stay as they are. S2 is the cell index,
        // doubled to a byte offset.
        L_800634AC:
            Interrupts.Poll(c, m);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420u);
            c.V1 = c.S2 << 1;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0u) {
                c.S2 = unchecked(c.S2 + 1u);
            } else {
                c.S2 = unchecked(c.S2 + 1u);
                mem.WriteU16(c.V1, (ushort)c.A0);
            }
            c.V0 = (uint)((int)c.S2 < 768 ? 1 : 0);
            if (c.V0 != 0u) goto L_800634AC;
            c.S2 = 0u;
            c.A0 = 4080u;
        // Same fill over a second 768-entry array reached through another pointer word; S2 is
        // reset first so both scans start at cell 0.
        L_800634FC:
            Interrupts.Poll(c, m);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12504u);
            c.V1 = c.S2 << 1;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0u) {
                c.S2 = unchecked(c.S2 + 1u);
            } else {
                c.S2 = unchecked(c.S2 + 1u);
                mem.WriteU16(c.V1, (ushort)c.A0);
            }
            c.V0 = (uint)((int)c.S2 < 768 ? 1 : 0);
            if (c.V0 != 0u) goto L_800634FC;
            // Indirect call through a function pointer read from memory, with 3 and 2 as
            // arguments; its result, sign-extended from 16 bits, is an index, and -1 (seen as
            // uint.MaxValue) makes the entity destroy itself.
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 2u;
            c.RA = 2149284972u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_80063740;
            }
            // The shifts and adds compute index × 52: 2i+i = 3i, ×4 = 12i, +i = 13i, ×4 = 52i;
            // index 2 gives byte offset 104 into the record array.
            c.V0 = c.A0 << 1;
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            c.A2 = unchecked(c.V0 + c.V1);
            // The index and the record address go into the entity at offsets 100 and 124, so the
            // brightness calls in later frames can find the record, and bit 23 (0x800000) is set
            // in the entity's word at 52.
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S3 + 100u, c.A0);
            mem.WriteU32(c.S3 + 124u, c.A2);
            c.V0 = unchecked(c.V0 | c.V1);
            mem.WriteU32(c.S3 + 52u, c.V0);
            // Fills the first record: halfwords 20, 44, 46 and 34 get 256, halfwords 8, 32, 22 and
            // 10 get 0, and halfwords 38 and 50 get 208 and 81.
            c.V0 = 256u;
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
            // Bytes 4–6 are set to 104 and the whole word at 4 (byte 7 untouched) is read three
            // times, so the same 32-bit value is copied into words 16, 28 and 40.
            c.V0 = 104u;
            mem.WriteU8(c.A2 + 4u, (byte)c.V0);
            mem.WriteU8(c.A2 + 5u, (byte)c.V0);
            mem.WriteU8(c.A2 + 6u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 4u);
            c.A1 = mem.ReadU32(c.A2 + 4u);
            c.V0 = 208u;
            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 81u;
            mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.A2 + 8u, (ushort)0);
            mem.WriteU16(c.A2 + 32u, (ushort)0);
            mem.WriteU16(c.A2 + 22u, (ushort)0);
            mem.WriteU16(c.A2 + 10u, (ushort)0);
            mem.WriteU32(c.A2 + 16u, c.V1);
            mem.WriteU32(c.A2 + 28u, c.A0);
            mem.WriteU32(c.A2 + 40u, c.A1);
            // The word at offset 0 of the first record is the address of a second record, which is
            // filled next; A2 now points there.
            c.A2 = mem.ReadU32(c.A2 + 0u);
            c.V1 = 2147942400u;
            c.V1 = unchecked(c.V1 + 12430u);
            // Byte 7 of the second record becomes 3.
            mem.WriteU8(c.A2 + 7u, (byte)c.V0);
            // Halfwords 8 and 32 get the negated first shared halfword, and 20 and 44 get 192
            // minus it; a value of 16 gives 0xFFF0 and 176.
            c.V0 = mem.ReadU16(c.V1 + 0u);
            c.V0 = unchecked(0u - c.V0);
            mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.V1 + 0u);
            c.V0 = 192u;
            c.V0 = unchecked(c.V0 - c.V1);
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
            // Halfwords 10 and 22 get the negated second shared halfword, and 34 and 46 get 240
            // minus it, written further down after A1 reloads that halfword.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12434u);
            c.V0 = unchecked(0u - c.V0);
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU16(c.A1 + 12434u);
            // Bytes 4–6 become 128 and bytes 16–18 become 0; the words at 4 and 16 are then copied
            // into words 28 and 40.
            c.V0 = 128u;
            mem.WriteU8(c.A2 + 6u, (byte)c.V0);
            mem.WriteU8(c.A2 + 5u, (byte)c.V0);
            mem.WriteU8(c.A2 + 4u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.V0 = 206u;
            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 51u;
            mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.V0 = 240u;
            mem.WriteU8(c.A2 + 18u, (byte)0);
            mem.WriteU8(c.A2 + 17u, (byte)0);
            mem.WriteU8(c.A2 + 16u, (byte)0);
            c.A0 = mem.ReadU32(c.A2 + 16u);
            c.V0 = unchecked(c.V0 - c.A1);
            mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
            mem.WriteU32(c.A2 + 28u, c.V1);
            mem.WriteU32(c.A2 + 40u, c.A0);
            c.S2 = 0u;
        // Per-frame pass: S1 walks 64 slots of 188 bytes from a fixed base, S6 and S5 bound the
        // range AllocEntity_cat searches, and S4 holds 95 for halfword 36 of each spawned entity.
        L_800634D8:
            c.S6 = 2148007936u;
            c.S6 = unchecked(c.S6 - 10152u);
            c.S5 = 2148007936u;
            c.S5 = unchecked(c.S5 - 4136u);
            c.S4 = 95u;
            c.S1 = 2147942400u;
            c.S1 = unchecked(c.S1 + 13408u);
            while (true) {
                Interrupts.Poll(c, m);
                // A slot qualifies when the halfword 98 bytes before S1 equals 52 and the signed
                // halfword at S1 is zero.
                c.V1 = mem.ReadU16(c.S1 - 98u);
                c.V0 = 52u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S6;
                    } else {
                        // Spawns two type-35 entities for the slot, copying the slot's halfwords
                        // at S1-134 and S1-130 into their halfwords 2 and 6 and the one at S1-116
                        // into halfword 20; halfword 48 is 0 for the first and 1 for the second.
                        // An entity is skipped when AllocEntity_cat returns 0.
                        c.A0 = c.S6;
                        c.A1 = c.S5;
                        c.RA = 2149285376u;
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = 35u;
                        } else {
                            c.A0 = 35u;
                            c.A1 = c.S0;
                            c.RA = 2149285396u;
                            CreateEntityFromCurrentEntity_cat(c, m);
                            c.V0 = mem.ReadU16(c.S1 - 134u);
                            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 - 130u);
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 - 116u);
                            mem.WriteU16(c.S0 + 36u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 48u, (ushort)0);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        }
                        c.A0 = c.S6;
                        c.A1 = c.S5;
                        c.RA = 2149285448u;
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = 35u;
                        } else {
                            c.A0 = 35u;
                            c.A1 = c.S0;
                            c.RA = 2149285468u;
                            CreateEntityFromCurrentEntity_cat(c, m);
                            c.V0 = mem.ReadU16(c.S1 - 134u);
                            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 - 130u);
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            c.V1 = mem.ReadU16(c.S1 - 116u);
                            c.V0 = 1u;
                            mem.WriteU16(c.S0 + 36u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                        }
                        // Writing 64 into the slot's halfword at S1 keeps it from qualifying again
                        // until that halfword is zero again; this happens even if both allocations
                        // failed.
                        c.V0 = 64u;
                        mem.WriteU16(c.S1 + 0u, (ushort)c.V0);
                    }
                }
                c.S2 = unchecked(c.S2 + 1u);
                // The loop ends after slot 63; S1 advances only while another slot remains.
                c.V0 = (uint)((int)c.S2 < 64 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = unchecked(c.S1 + 188u);
            }
            c.S1 = unchecked(c.S1 + 188u);
            // A memory word picks the branch: nonzero calls IncreaseBrightness with 12, zero calls
            // DecreaseBrightness with 6, both on the record address saved at entity offset 124.
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 5368u);
            c.A2 = mem.ReadU32(c.S3 + 124u);
            if (c.V0 == 0u) {
                c.A0 = c.A2;
            } else {
                c.A0 = c.A2;
                c.A1 = 12u;
                c.RA = 2149285564u;
                IncreaseBrightness(c, m);
                goto L_800639E0;
            }
            c.A1 = 6u;
            c.RA = 2149285580u;
            DecreaseBrightness(c, m);
        L_800639E0:
            c.A1 = 2149056512u;
            c.A1 = mem.ReadU32(c.A1 + 5368u);
            c.A0 = 2149253120u;
            c.A0 = unchecked(c.A0 + 26360u);
            c.RA = 2149285604u;
            SoTN_main.FntPrint(c, m);
        // All steps end here: a zero flag byte returns at once, otherwise the entity is destroyed.
        L_80063644:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8(c.V0 - 16850u);
            if (c.V0 == 0u) goto L_800639FC;
        L_80063740:
            c.A0 = c.S3;
            c.RA = 2149285632u;
            DestroyEntity_cat(c, m);
        L_800639FC:
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = unchecked(c.SP + 48u);
        }
        /// <summary>
        /// Step 0 sets the entity up and aims it; every other step moves it, animates it and
        /// destroys it once AnimateEntity_cat returns 0. S0 keeps the entity pointer in a 24-byte
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpikesDust_cat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = ((ZalriVel.Runtime.Memory.PSMemory)m);
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) {
                // A0 still holds the entity pointer from entry here, since nothing in this branch
                // changes it before MoveEntity_cat.
                c.RA = 2149285804u;
                MoveEntity_cat(c, m);
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 5372u);
                c.A1 = c.S0;
                c.RA = 2149285820u;
                // AnimateEntity_cat gets animation data in A0 and the entity in A1; a 0 result
                // destroys the entity.
                AnimateEntity_cat(c, m);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149285836u;
                    DestroyEntity_cat(c, m);
                }
            } else {
                // After InitializeEntity_cat, halfwords 36, 84, 86 and 22 get 160, 8, 1 and 32923.
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 4404u);
                c.RA = 2149285724u;
                InitializeEntity_cat(c, m);
                // GetAngleBetweenEntitiesShifted_cat gets this entity in A0 and a fixed entity
                // address in A1; its result, sign-extended from 16 bits, goes in A0 to
                // SetEntityVelocityFromAngle_cat with 40 in A1.
                c.A0 = c.S0;
                c.A1 = 2147942400u;
                c.A1 = unchecked(c.A1 + 13272u);
                c.V0 = 160u;
                mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.A0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.A0 + 86u, (ushort)c.V0);
                c.V0 = 32923u;
                mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
                c.RA = 2149285772u;
                GetAngleBetweenEntitiesShifted_cat(c, m);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.A1 = 40u;
                c.RA = 2149285788u;
                SetEntityVelocityFromAngle_cat(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = unchecked(c.SP + 24u);
        }
        /// <summary>
        /// Step 0 sets a fragment's start values from flag bits plus random jitter and returns
        /// without moving it; step 1 moves it, adds a constant to word 12 each frame and reacts to
        /// the indirect call's result; other steps do nothing. S0 keeps the entity pointer in a
        /// 64-byte frame whose word at 16 receives that result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpikesParts_cat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = ((ZalriVel.Runtime.Memory.PSMemory)m);
            c.SP -= 64u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 60u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L_80063E5C;
                goto L_80063900;
            }
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 4572u);
            c.RA = 2149285920u;
            InitializeEntity_cat(c, m);
            // Words 8 and 12 and halfwords 30 and 128 start at 0, halfword 86 gets 18, halfword 36
            // gets 160, bit 2 is set in byte 25 and the top two bits (0xC0000000) in word 52.
            c.V1 = mem.ReadU8(c.S0 + 25u);
            c.V0 = 18u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 160u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            mem.WriteU32(c.S0 + 8u, 0u);
            mem.WriteU32(c.S0 + 12u, 0u);
            mem.WriteU16(c.S0 + 30u, (ushort)0);
            mem.WriteU16(c.S0 + 128u, (ushort)0);
            c.V1 = c.V1 | 4u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V1);
            c.V1 = 3221225472u;
            c.V0 = c.V0 | c.V1;
            // High byte of halfword 48: bit 0 sets word 8 to 0x8000 and adds 16 to halfword 30 and
            // 8 to halfword 128; bit 1 sets word 8 to -0x8000 and subtracts the same amounts. With
            // both bits set, bit 1 wins for word 8 and the changes to halfwords 30 and 128 cancel.
            c.A0 = c.A0 >> 8;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.A0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 30u);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = unchecked(c.V0 + 16u);
                c.V1 = unchecked(c.V1 + 8u);
                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            }
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 4294934528u;
            } else {
                c.V0 = 4294934528u;
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 30u);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = unchecked(c.V0 - 16u);
                c.V1 = unchecked(c.V1 - 8u);
                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            }
            // Low byte of halfword 48: bit 1 adds -0xC000 to word 8, -1024 to halfword 30 and 64
            // to halfword 128; bit 0 adds 0xC000, 1024 and -64; bit 2 adds 0xC000 to word 12 and
            // -2048 to halfword 30; bit 3 adds 0xFFFD8000 (-0x28000) to word 12. A low byte of
            // 0x09 with no high bits gives word 8 = 0xC000 and word 12 = -0x28000.
            c.A1 = mem.ReadU8(c.S0 + 48u);
            c.V0 = c.A1 & 2u;
            if (c.V0 == 0u) {
                c.V1 = 4294901760u;
            } else {
                c.V1 = 4294901760u;
                c.V0 = mem.ReadU32(c.S0 + 8u);
                c.V1 = c.V1 | 16384u;
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 30u);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = unchecked(c.V0 - 1024u);
                c.V1 = unchecked(c.V1 + 64u);
                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            }
            c.V0 = c.A1 & 1u;
            if (c.V0 == 0u) {
                c.V1 = 49152u;
            } else {
                c.V1 = 49152u;
                c.V0 = mem.ReadU32(c.S0 + 8u);
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 30u);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = unchecked(c.V0 + 1024u);
                c.V1 = unchecked(c.V1 - 64u);
                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            }
            c.V0 = c.A1 & 4u;
            if (c.V0 == 0u) {
                c.V0 = 49152u;
            } else {
                c.V0 = 49152u;
                c.V1 = mem.ReadU32(c.S0 + 12u);
                c.A0 = mem.ReadU16(c.S0 + 30u);
                c.V1 = unchecked(c.V1 + c.V0);
                c.A0 = unchecked(c.A0 - 2048u);
                mem.WriteU32(c.S0 + 12u, c.V1);
                mem.WriteU16(c.S0 + 30u, (ushort)c.A0);
            }
            c.V0 = c.A1 & 8u;
            if (c.V0 == 0u) {
                c.V1 = 4294770688u;
            } else {
                c.V1 = 4294770688u;
                c.V0 = mem.ReadU32(c.S0 + 12u);
                c.V1 = c.V1 | 32768u;
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.S0 + 12u, c.V0);
            }
            // Three jitters use the low two bits r of Random_cat: words 8 and 12 each get
            // r×8192−12288 (−12288, −4096, 4096 or 12288), and halfword 128 gets r×16−24 (−24, −8,
            // 8 or 24).
            c.RA = 2149286252u;
            Random_cat(c, m);
            c.V0 = c.V0 & 3u;
            c.V1 = mem.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 << 13;
            c.V1 = unchecked(c.V1 - 12288u);
            c.V1 = unchecked(c.V1 + c.V0);
            mem.WriteU32(c.S0 + 8u, c.V1);
            c.RA = 2149286280u;
            Random_cat(c, m);
            c.V0 = c.V0 & 3u;
            c.V1 = mem.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 << 13;
            c.V1 = unchecked(c.V1 - 12288u);
            c.V1 = unchecked(c.V1 + c.V0);
            mem.WriteU32(c.S0 + 12u, c.V1);
            c.RA = 2149286308u;
            Random_cat(c, m);
            c.V0 = c.V0 & 3u;
            c.V1 = mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 << 4;
            c.V1 = unchecked(c.V1 - 24u);
            c.V1 = unchecked(c.V1 + c.V0);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            // Step 0 ends here, so the fragment does not move until its next call.
            goto L_80063E5C;
        L_80063900:
            c.RA = 2149286344u;
            MoveEntity_cat(c, m);
            c.A2 = unchecked(c.SP + 16u);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.V1 = mem.ReadU16(c.S0 + 30u);
            c.A1 = mem.ReadU16(c.S0 + 128u);
            c.V0 = unchecked(c.V0 + 10240u);
            c.V1 = unchecked(c.V1 + c.A1);
            mem.WriteU32(c.S0 + 12u, c.V0);
            mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
            // Indirect call through a function pointer from memory, with the signed halfwords 2
            // and 6 in A0 and A1, the frame address SP+16 in A2 and 0 in A3; the word then read
            // from SP+16 selects the reaction.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.A3 = 0u;
            c.RA = 2149286400u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            // A zero word means nothing else happens this frame.
            if (c.V0 == 0u) {
                c.V0 = c.V0 & 1u;
            } else {
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    // Bit 0: word 12 becomes minus half of itself, rounded toward zero by adding
                    // the sign bit before the arithmetic shift, and halfword 128 is multiplied by
                    // 4; 20000 becomes −10000.
                    c.V0 = mem.ReadU32(c.S0 + 12u);
                    c.V0 = unchecked(0u - c.V0);
                    c.V1 = c.V0 >> 31;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32(c.S0 + 12u, c.V0);
                    c.V1 = c.V1 << 2;
                    mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
                }
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    // Bit 1 negates word 8.
                    c.V0 = mem.ReadU32(c.S0 + 8u);
                    c.V0 = unchecked(0u - c.V0);
                    mem.WriteU32(c.S0 + 8u, c.V0);
                }
                // After any nonzero result, the fragment is destroyed if the absolute value of
                // word 12 is below 12288; in the example, |−10000| < 12288 ends it, while 30000
                // would become −15000 and survive.
                c.V0 = mem.ReadU32(c.S0 + 12u);
                if ((int)c.V0 < 0) {
                    c.V0 = unchecked(0u - c.V0);
                }
                c.V0 = (uint)((int)c.V0 < 12288 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149286540u;
                    DestroyEntity_cat(c, m);
                }
            }
        L_80063E5C:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = unchecked(c.SP + 64u);
        }
        /// <summary>
        /// Takes a tile index in A0 from a grid 48 tiles wide, combines mask bytes from the 3×3
        /// tiles around it, and spawns three type-29 entities, one type-6 and one type-30 at the
        /// tile's centre less two shared halfwords. Saves RA and S0–S5 in a 48-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpikesBreak_cat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = ((ZalriVel.Runtime.Memory.PSMemory)m);
            c.SP -= 48u;
            // Multiplying by 0xAAAAAAAB and taking HI >> 5 divides A0 by 48, since HI is about
            // 2A0/3 and >>5 divides by 32. The column is A0 − row×48, and both become pixel
            // centres as ×16 + 8; tile 100 gives row 2, column 4, X 72, Y 40.
            c.V0 = 2863267840u;
            c.V0 = c.V0 | 43691u;
            c.A3 = 0u;
            var mul_10 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)mul_10;
            c.HI = (uint)(mul_10 >> 32);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 0u;
            // T2 = 3 is the byte value that counts as a match, T0 walks a 9-byte mask table, and
            // T1 is a byte table base read through a pointer word in memory.
            c.T2 = 3u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12424u);
            c.T0 = 2149056512u;
            c.T0 = unchecked(c.T0 + 5388u);
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.T1 = mem.ReadU32(c.V0 + 12u);
            c.V1 = c.HI;
            c.V1 = (uint)(c.V1 >> 5);
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = unchecked(c.A0 - c.V0);
            c.V0 = c.V0 << 4;
            c.S3 = c.V0 | 8u;
            c.V1 = c.V1 << 4;
            c.S4 = c.V1 | 8u;
            // A0 − 49 is the tile one row up and one column left; doubled and added to the tile
            // array base, it addresses the top-left halfword of the 3×3 block.
            c.A0 = unchecked(c.A0 - 49u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420u);
            c.A0 = c.A0 << 1;
            c.A0 = unchecked(c.A0 + c.V0);
        // The outer loop covers three rows, moving A0 by 96 bytes (48 halfwords, one row) and T0
        // by 3; the inner loop covers three columns, moving V1 by 2 and A1 by 1.
        L_80063BD4:
            Interrupts.Poll(c, m);
            c.A2 = 0u;
            c.A1 = c.T0;
            c.V1 = c.A0;
        L_80063BE0:
            Interrupts.Poll(c, m);
            // Each tile's halfword is added to T1 and the byte there is compared with 3; on a
            // match the mask byte for that cell is ORed into A3, so A3 ends as the union of the
            // masks of all matching cells.
            c.V0 = mem.ReadU16(c.V1 + 0u);
            c.V0 = unchecked(c.T1 + c.V0);
            c.V0 = mem.ReadU8(c.V0 + 0u);
            if (c.V0 != c.T2) {
                c.V1 = unchecked(c.V1 + 2u);
            } else {
                c.V1 = unchecked(c.V1 + 2u);
                c.V0 = mem.ReadU8(c.A1 + 0u);
                c.V0 = c.A3 | c.V0;
                c.A3 = c.V0;
            }
            c.A2 = unchecked(c.A2 + 1u);
            c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A1 = unchecked(c.A1 + 1u);
                goto L_80063BE0;
            }
            c.A1 = unchecked(c.A1 + 1u);
            c.A0 = unchecked(c.A0 + 96u);
            c.S1 = unchecked(c.S1 + 1u);
            c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                c.T0 = unchecked(c.T0 + 3u);
                goto L_80063BD4;
            }
            c.T0 = unchecked(c.T0 + 3u);
            // S2 starts as the low byte of the combined mask, and S3 and S4 have two shared
            // halfwords subtracted so the spawn coordinates are relative to them.
            c.S1 = 0u;
            c.S5 = 2148007936u;
            c.S5 = unchecked(c.S5 - 10152u);
            c.S2 = c.A3 & 255u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12434u);
            c.V1 = unchecked(c.S3 - c.V1);
            c.S3 = c.V1;
            c.V0 = unchecked(c.S4 - c.V0);
            c.S4 = c.V0;
        // Three tries at spawning a type-29 entity in the range S5 to S5+6016; each gets the
        // coordinates and halfword 48 = mask + 256×n for n = 0, 1, 2. A failed allocation still
        // counts toward the three.
        L_80063C58:
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = unchecked(c.S5 + 6016u);
            c.RA = 2149286848u;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0u) goto L_80063CBC;
            c.S1 = unchecked(c.S1 + 1u);
            goto L_80063CCC;
        L_80063CBC:
            c.S1 = unchecked(c.S1 + 1u);
            c.A0 = 29u;
            c.A1 = c.S0;
            c.RA = 2149286872u;
            CreateEntityFromCurrentEntity_cat(c, m);
            mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 6u, (ushort)c.S4);
            mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
        L_80063CCC:
            c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S2 = unchecked(c.S2 + 256u);
                goto L_80063C58;
            }
            c.S2 = unchecked(c.S2 + 256u);
            // One type-6 entity with halfword 48 = 16 and one type-30 entity are spawned at the
            // same coordinates; each is skipped if AllocEntity_cat returns 0.
            c.A0 = c.S5;
            c.S1 = unchecked(c.A0 + 6016u);
            c.A1 = c.S1;
            c.RA = 2149286912u;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 6u;
            } else {
                c.A0 = 6u;
                c.A1 = c.S0;
                c.RA = 2149286932u;
                CreateEntityFromCurrentEntity_cat(c, m);
                c.V0 = 16u;
                mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 6u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = c.S5;
            c.A1 = c.S1;
            c.RA = 2149286960u;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 30u;
            } else {
                c.A0 = 30u;
                c.A1 = c.S0;
                c.RA = 2149286980u;
                CreateEntityFromCurrentEntity_cat(c, m);
                mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 6u, (ushort)c.S4);
            }
            // Restores RA and S0–S5 and releases the 48-byte frame.
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = unchecked(c.SP + 48u);
        }
    }
}
