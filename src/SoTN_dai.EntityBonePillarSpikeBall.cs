/*
 * Runs one frame of an entity's update against a register context and emulated memory. It saves
 * callee registers on the emulated stack, then takes one of two paths. If bit 0x100 of the flags
 * word at offset 52 is set, it plays a sound and spawns a child. Otherwise it routes on the 16-bit
 * step at offset 44 through a table of 4-byte targets. The step handlers initialise the entity,
 * spawn and link a companion through offset 136, move and bounce it, and mostly end at a shared
 * block that rewrites a 52-byte record (indexed by offset 100) from the entity's offsets 2 and 6.
 * Blocks from L8 on work on the entity held in c.S1 and restore registers from a 48-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBonePillarSpikeBall(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException unless the memory passed in is a PSMemory,
            // since the code below needs its typed reads and writes.
            var mem = (PSMemory)m;
            // Reserves 80 bytes; S0–S3 and RA are saved at SP+56..72 and reloaded at L7 in the
            // same layout.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 64u, c.S2);
            // S2 is saved before it is overwritten, and from here on holds the entity pointer
            // passed in A0.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // Only bit 0x100 of the flags word is tested; when set, the step table below is
            // skipped entirely for this frame.
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                // Sound id goes in A0 for PlaySfxPositional_dai.
                c.A0 = 1667u;
                c.RA = 2149393532u;
                PlaySfxPositional_dai(c, m);
                // AllocEntity_dai receives a start address in A0 and an address 6016 bytes past it
                // in A1, and returns the new entity or zero in V0.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149393548u;
                AllocEntity_dai(c, m);
                c.S1 = c.V0;
                // Both arms load A0 = 2; on a zero result nothing is spawned and control falls
                // through to L5.
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149393572u;
                    // Copies from the current entity (A1) into the new one (A2) with argument 2,
                    // then stamps 3 into the child's half-word at offset 48.
                    CreateEntityFromEntity_dai(c, m);
                    c.V0 = 3u;
                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
            } else {
                // Steps of 5 or more skip the table and go straight to the L6 record update; V0 =
                // step·4 is computed on both paths.
                c.V1 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V1 < 5u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    goto L6;
                }
                c.V0 = c.V1 << 2;
                // Table entry address is base + 332 + step·4, e.g. step 2 reads the word 340 bytes
                // past the base.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 332u);
                var sw = c.V0;
                // Nested range tests narrow the loaded value to one exact label; a value matching
                // none is handed to Dispatcher.Call as a call target, and the method returns right
                // after.
                if (sw <= 2149396492u) {
                    if (sw <= 2149394128u) {
                        if (sw == 2149393628u) {
                            goto L0;
                        }
                        if (sw == 2149393892u) {
                            goto L1;
                        }
                        if (sw == 2149394128u) {
                            goto L2;
                        }
                    } else {
                        if (sw == 2149394344u) {
                            goto L3;
                        }
                        if (sw == 2149394388u) {
                            goto L4;
                        }
                        if (sw == 2149396492u) {
                            goto L8;
                        }
                    }
                } else if (sw <= 2149396692u) {
                    if (sw == 2149396544u) {
                        goto L9;
                    }
                    if (sw == 2149396588u) {
                        goto L10;
                    }
                    if (sw == 2149396692u) {
                        goto L11;
                    }
                } else if (sw <= 2149396900u) {
                    if (sw == 2149396812u) {
                        goto L13;
                    }
                    if (sw == 2149396900u) {
                        goto L14;
                    }
                } else {
                    if (sw == 2149397424u) {
                        goto L19;
                    }
                    if (sw == 2149397704u) {
                        goto L21;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2588u;
                c.RA = 2149393644u;
                InitializeEntity_dai(c, m);
                c.A0 = 4u;
                c.V0 = 22u;
                mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = 13u;
                mem.WriteU8(c.S2 + 70u, (byte)c.V0);
                mem.WriteU8(c.S2 + 71u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = 33554432u;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 52u, c.V0);
                // Loads a routine address from a global word and calls it with A0 = 4 and A1 = 1;
                // the low 16 bits of the result are sign-extended into A0.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149393704u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of −1 sends the entity to L5 instead of building its record.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L5;
                }
                // Multiplies the index by 52 with shifts and adds (a·2+a = 3a, ·4 = 12a, +a = 13a,
                // ·4 = 52a), so index 3 lands 156 bytes into the record array.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                // The index is kept at offset 100 so that L6 can rebuild the same record address
                // on later frames.
                mem.WriteU32(c.S2 + 100u, c.A0);
                c.A0 = 8388608u;
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = mem.ReadU16(c.S2 + 90u);
                c.V0 = c.V0 | c.A0;
                // Offset 90 shifted right by 2 is written to record+26, and bit 0x00800000 is set
                // in the flags.
                c.V1 = c.V1 >> 2;
                mem.WriteU32(c.S2 + 52u, c.V0);
                mem.WriteU16(c.A3 + 26u, (ushort)c.V1);
                // Bit 0 of offset 90 adds 0x80 to 80 and 112, and bit 1 adds 0x80 to 48 and 80.
                // Example: a value of 3 gives 208, 240, 176 and 208, each written into two record
                // bytes.
                c.V1 = mem.ReadU16(c.S2 + 90u);
                c.V0 = c.V1 & 1u;
                c.V0 = c.V0 << 7;
                c.A0 = c.V0 | 80u;
                c.A2 = c.V0 | 112u;
                c.V1 = c.V1 << 6;
                c.A1 = c.V1 & 128u;
                c.V1 = c.A1 | 48u;
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU16(c.V0 + 2594u);
                c.A1 = c.A1 | 80u;
                mem.WriteU8(c.A3 + 36u, (byte)c.A0);
                mem.WriteU8(c.A3 + 12u, (byte)c.A0);
                mem.WriteU8(c.A3 + 48u, (byte)c.A2);
                mem.WriteU8(c.A3 + 24u, (byte)c.A2);
                mem.WriteU8(c.A3 + 25u, (byte)c.V1);
                mem.WriteU8(c.A3 + 13u, (byte)c.V1);
                mem.WriteU8(c.A3 + 49u, (byte)c.A1);
                mem.WriteU8(c.A3 + 37u, (byte)c.A1);
                // The half-word read from the fixed address, plus 2, goes to record+14; L6 may
                // later overwrite it with +2 or +3.
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 36u);
                c.V1 = 2u;
                mem.WriteU16(c.A3 + 50u, (ushort)c.V1);
                // Offset 36 minus 1 goes to record+38, and the constant 2 goes to record+50.
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.A3 + 38u, (ushort)c.V0);
                L1:
                c.V0 = mem.ReadU8(c.S2 + 133u);
                if (c.V0 == 0u)
                {
                    c.V1 = 4294901760u;
                    goto L6;
                }
                // Offset 8 gets 0xFFFF4000 (−49152 signed) and offset 12 gets 0xFFFF0000 (−65536);
                // L2 later adjusts offset 12 every frame.
                c.V1 = 4294901760u;
                c.V1 = c.V1 | 16384u;
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 19288u;
                c.A1 = c.A0 + 2820u;
                c.V0 = 4u;
                mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                c.V0 = 32767u;
                mem.WriteU16(c.S2 + 62u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.S3 = 1u;
                mem.WriteU32(c.S2 + 8u, c.V1);
                c.V1 = 4294901760u;
                mem.WriteU16(c.S2 + 60u, (ushort)c.S3);
                mem.WriteU32(c.S2 + 12u, c.V1);
                c.V0 = c.V0 + 1u;
                // The step is advanced before the companion allocation, so a failed allocation
                // still leaves the entity in step 2 without a companion.
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.RA = 2149393976u;
                AllocEntity_dai(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    goto L6;
                }
                c.A0 = c.S1;
                c.RA = 2149393996u;
                // The same fixed target is called with the freshly allocated companion in A0
                // before its fields are filled.
                Dispatcher.Call(c, m, 2149356448u);
                c.V0 = 67u;
                mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2149384192u;
                c.V0 = c.V0 + 9284u;
                mem.WriteU32(c.S1 + 40u, c.V0);
                // The companion copies offsets 64, 70 and 71 from this entity and gets fixed
                // values: 67 at 38, 2 at 60, 32768 at 66, 16 at 73, 4 at 88, 1 at 106, 0 at 178,
                // and 0x0C000000 as flags.
                c.V0 = mem.ReadU16(c.S2 + 64u);
                mem.WriteU16(c.S1 + 64u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 70u);
                c.S0 = 4u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S2 + 71u);
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.V0 = 32768u;
                mem.WriteU16(c.S1 + 66u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.S1 + 73u, (byte)c.V0);
                c.V0 = 201326592u;
                mem.WriteU16(c.S1 + 88u, (ushort)c.S0);
                mem.WriteU16(c.S1 + 106u, (ushort)c.S3);
                mem.WriteU16(c.S1 + 178u, (ushort)0);
                mem.WriteU32(c.S1 + 52u, c.V0);
                mem.WriteU8(c.S1 + 71u, (byte)c.V1);
                // A second indirect call through a global word receives the companion in A0.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14332u);
                c.A0 = c.S1;
                c.RA = 2149394112u;
                Dispatcher.Call(c, m, c.V0);
                // The companion's step is set to 4 after the indirect call. The two entities then
                // point at each other through offset 136, which L4 reads back.
                mem.WriteU16(c.S1 + 44u, (ushort)c.S0);
                mem.WriteU32(c.S1 + 136u, c.S2);
                mem.WriteU32(c.S2 + 136u, c.S1);
                goto L6;
                L2:
                c.RA = 2149394136u;
                MoveEntity_dai(c, m);
                // A2 points at a stack buffer the called routine fills. Bit 0 of its first word
                // decides whether a bounce happened this frame.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.V0 = mem.ReadU16(c.S2 + 30u);
                c.V1 = mem.ReadU32(c.S2 + 12u);
                c.V0 = c.V0 - 64u;
                c.V1 = c.V1 + 16384u;
                mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                mem.WriteU32(c.S2 + 12u, c.V1);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                // The probe uses offset 2 and offset 6 plus 8, both sign-extended from 16 bits.
                c.A1 = c.A1 + 8u;
                c.RA = 2149394196u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L6;
                }
                // The first bounce marks byte 134 and plays sound 1889; later bounces play 1550.
                c.V0 = mem.ReadU8(c.S2 + 134u);
                if (c.V0 != 0u)
                {
                    c.A0 = 1550u;
                } else {
                    c.A0 = 1550u;
                    c.V0 = 1u;
                    mem.WriteU8(c.S2 + 134u, (byte)c.V0);
                    c.A0 = 1889u;
                }
                c.RA = 2149394252u;
                PlaySfxPositional_dai(c, m);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                // Adds the half-word the probe left 24 bytes into the buffer (SP+40) to offset 6.
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU32(c.S2 + 12u);
                c.V0 = c.V0 + c.A0;
                // Negates offset 12 and subtracts half of it rounded toward zero, so 196608
                // becomes −98304 and 5 becomes −3.
                c.V1 = 0u - c.V1;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = c.V1 - c.V0;
                mem.WriteU32(c.S2 + 12u, c.V1);
                // While the magnitude still exceeds 32767 the entity stays in step 2; once it is
                // 32767 or less the step advances to 3.
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                c.V0 = 32767u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    goto L6;
                }
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L6;
                L3:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7300u;
                c.RA = 2149394360u;
                UnkCollisionFunc2_dai(c, m);
                c.V1 = 4294836224u;
                c.V0 = mem.ReadU16(c.S2 + 30u);
                c.V1 = c.V1 | 16384u;
                mem.WriteU32(c.S2 + 8u, c.V1);
                c.V0 = c.V0 - 128u;
                mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                goto L6;
                L4:
                c.S1 = mem.ReadU32(c.S2 + 136u);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 38u);
                c.V0 = 44u;
                // If the linked entity's offset 38 equals 44 the frame ends at L7; otherwise
                // control falls to L5.
                if (c.V1 == c.V0)
                {
                    goto L7;
                }
            }
            L5:
            c.A0 = c.S2;
            c.RA = 2149394444u;
            Dispatcher.Call(c, m, 2149356448u);
            goto L7;
            L6:
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S2 + 2u);
            c.A3 = c.V0 + c.A0;
            // Writes four x,y pairs 32 apart. With offset 2 = 100 and offset 6 = 80, the pairs are
            // (85,64), (117,64), (85,96) and (117,96), at record offsets 8/10, 20/22, 32/34 and
            // 44/46.
            c.V1 = c.V1 - 15u;
            mem.WriteU16(c.A3 + 32u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 8u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 6u);
            c.V0 = mem.ReadU16(c.A3 + 8u);
            c.V1 = c.V1 - 16u;
            mem.WriteU16(c.A3 + 10u, (ushort)c.V1);
            c.A0 = mem.ReadU16(c.A3 + 10u);
            c.V0 = c.V0 + 32u;
            mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 20u, (ushort)c.V0);
            c.A0 = c.A0 + 32u;
            mem.WriteU16(c.A3 + 46u, (ushort)c.A0);
            mem.WriteU16(c.A3 + 34u, (ushort)c.A0);
            // Only entities with byte 133 set refresh these values. Bit 1 of a global word picks
            // base/base+2 or base+1/base+3 for offset 22 and record+14.
            c.V0 = mem.ReadU8(c.S2 + 133u);
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 2594u;
                    c.V0 = mem.ReadU16(c.V1);
                    mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + 2u;
                } else {
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 2594u;
                    c.V1 = mem.ReadU16(c.V0);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.V0);
                    c.V0 = c.V0 + 3u;
                }
                mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            }
            L7:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
            return;
            L8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2600u;
            c.RA = 2149396508u;
            InitializeEntity_dai(c, m);
            c.A0 = 51u;
            c.A1 = c.S1 + 188u;
            c.V0 = 64u;
            mem.WriteU8(c.S1 + 124u, (byte)c.V0);
            mem.WriteU8(c.S1 + 128u, (byte)0);
            mem.WriteU8(c.S1 + 132u, (byte)0);
            c.RA = 2149396536u;
            CreateEntityFromCurrentEntity_dai(c, m);
            goto L23;
            L9:
            c.A0 = 2149056512u;
            // Advances the step by one on the frame the collision helper returns non-zero.
            c.A0 = c.A0 + 7772u;
            c.RA = 2149396560u;
            UnkCollisionFunc3_dai(c, m);
            if (c.V0 == 0u)
            {
                goto L23;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L23;
            L10:
            c.A0 = 2149056512u;
            // The facing at offset 20 is recomputed only when the animation call returns zero, as
            // the inverted low bit of GetSideToPlayer_dai.
            c.A0 = c.A0 + 7488u;
            c.A1 = c.S1;
            c.RA = 2149396604u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149396620u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20u);
            mem.WriteU8(c.S1 + 128u, (byte)c.V0);
            // Byte 128 is a copy of the facing; non-zero gives offset 8 = 32768, zero gives
            // 0xFFFF8000 (−32768).
            c.V0 = mem.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149396672u;
            // A result below 76 (signed) sets step 3; either way control continues to
            // BoneHalberdMove at L12.
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (int)c.V0 < 76 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            goto L12;
            L11:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7520u;
            c.A1 = c.S1;
            c.RA = 2149396708u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149396724u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20u);
            // Same as the block above, but byte 128 takes the inverted facing and a result of 93
            // or more sets step 2.
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8(c.S1 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149396780u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (int)c.V0 < 93 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            L12:
            c.RA = 2149396804u;
            BoneHalberdMove(c, m);
            goto L23;
            L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7536u;
            c.A1 = c.S1;
            c.RA = 2149396828u;
            AnimateEntity_dai(c, m);
            // The animation result is kept in S0; frame value 5 at offset 80 plays 1722 and frame
            // 18 plays 1582.
            c.S0 = c.V0;
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.V0 = 18u;
            } else {
                c.V0 = 18u;
                c.A0 = 1722u;
                c.RA = 2149396856u;
                PlaySfxPositional_dai(c, m);
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 18u;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = c.S0 & 255u;
            } else {
                c.V0 = c.S0 & 255u;
                c.A0 = 1582u;
                c.RA = 2149396880u;
                PlaySfxPositional_dai(c, m);
                c.V0 = c.S0 & 255u;
            }
            // A zero low byte of the animation result means the animation finished, so control
            // goes to L18.
            if (c.V0 != 0u)
            {
                goto L23;
            }
            goto L18;
            L14:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L23;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L17;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L23;
                    }
                    goto L18;
                }
                c.RA = 2149396976u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                // Sub-step 0 sets a countdown of 192 at offset 140 and moves to sub-step 1.
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V1 = 192u;
                mem.WriteU16(c.S1 + 140u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L23;
            }
            c.RA = 2149397020u;
            GetSideToPlayer_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7504u;
            c.A1 = c.S1;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.RA = 2149397048u;
            AnimateEntity_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7788u;
            c.RA = 2149397064u;
            UnkCollisionFunc2_dai(c, m);
            // Offset 8 becomes 131072 when facing is non-zero and 0xFFFE0000 (−131072) when it is
            // zero.
            c.V1 = mem.ReadU16(c.S1 + 20u);
            if (c.V1 == 0u)
            {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.V0 = 131072u;
                goto L15;
            }
            c.V0 = 4294836224u;
            L15:
            mem.WriteU32(c.S1 + 8u, c.V0);
            // Bit 0x80 of the collision result, or the countdown at offset 140 reaching zero in
            // its low 16 bits, requests sub-step 3.
            c.V0 = c.A0 & 128u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 140u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto L16;
                }
            }
            c.A0 = 3u;
            c.RA = 2149397144u;
            SetSubStep_dai(c, m);
            L16:
            c.RA = 2149397152u;
            // Runs even after the request above, so a result below 56 overrides it. That case sets
            // sub-step 2, a random count of 1–4 at offset 140, 16 at offset 82 and 14 at offset
            // 80.
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (int)c.V0 < 56 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                goto L23;
            }
            c.RA = 2149397172u;
            Random_dai(c, m);
            c.A0 = 2u;
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.S1 + 82u, (ushort)c.V0);
            c.V0 = 14u;
            mem.WriteU16(c.S1 + 80u, (ushort)c.V0);
            c.RA = 2149397208u;
            SetSubStep_dai(c, m);
            goto L23;
            L17:
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.V0 = 18u;
            } else {
                c.V0 = 18u;
                c.A0 = 1722u;
                c.RA = 2149397240u;
                PlaySfxPositional_dai(c, m);
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 18u;
            }
            if (c.V1 == c.V0)
            {
                c.A0 = 1582u;
                c.RA = 2149397264u;
                PlaySfxPositional_dai(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7536u;
            c.A1 = c.S1;
            c.RA = 2149397280u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u)
            {
                goto L23;
            }
            c.RA = 2149397296u;
            GetSideToPlayer_dai(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 140u);
            c.V1 = 2u;
            mem.WriteU16(c.S1 + 80u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 82u, (ushort)0);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L23;
            }
            c.A0 = 3u;
            c.RA = 2149397352u;
            SetSubStep_dai(c, m);
            goto L23;
            L18:
            c.A0 = 3u;
            c.RA = 2149397368u;
            SetStep_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7764u;
            c.V1 = mem.ReadU8(c.S1 + 132u);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            mem.WriteU8(c.S1 + 132u, (byte)c.V1);
            c.V1 = c.V1 & 3u;
            c.V0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.V0);
            mem.WriteU8(c.S1 + 124u, (byte)c.V0);
            goto L23;
            L19:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L23;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L23;
                    }
                    goto L20;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7596u;
                c.A1 = c.S1;
                c.RA = 2149397500u;
                AnimateEntity_dai(c, m);
                // Sub-step 0 waits until bit 0 of the animation result is clear before launching.
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    goto L23;
                }
                // On one random draw in four (low two bits zero) the direction in byte 128 is
                // flipped before it picks ±131072 for offset 8.
                c.S0 = mem.ReadU8(c.S1 + 128u);
                c.RA = 2149397524u;
                Random_dai(c, m);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.S0 & 255u;
                } else {
                    c.V0 = c.S0 & 255u;
                    c.S0 = c.S0 ^ 1u;
                    c.V0 = c.S0 & 255u;
                }
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                } else {
                    c.V0 = 131072u;
                    c.V0 = 4294836224u;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 46u);
                // Offset 12 gets 0xFFFD0000 (−196608) and offsets 80 and 82 are cleared before
                // moving to sub-step 1.
                c.V0 = 4294770688u;
                mem.WriteU32(c.S1 + 12u, c.V0);
                mem.WriteU16(c.S1 + 80u, (ushort)0);
                mem.WriteU16(c.S1 + 82u, (ushort)0);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                goto L23;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7772u;
            c.RA = 2149397608u;
            // Sub-step 1 plays 1608 and advances when the collision helper reports non-zero.
            // CheckFieldCollision_dai with A1 = 2 runs every frame either way.
            UnkCollisionFunc3_dai(c, m);
            if (c.V0 != 0u)
            {
                c.A0 = 1608u;
                c.RA = 2149397624u;
                PlaySfxPositional_dai(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7796u;
            c.A1 = 2u;
            c.RA = 2149397656u;
            CheckFieldCollision_dai(c, m);
            goto L23;
            L20:
            c.A0 = 2149056512u;
            // Sub-step 2 returns to step 3 once this animation reports zero.
            c.A0 = c.A0 + 7608u;
            c.A1 = c.S1;
            c.RA = 2149397680u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u)
            {
                goto L23;
            }
            c.A0 = 3u;
            c.RA = 2149397696u;
            SetStep_dai(c, m);
            goto L23;
            L21:
            c.S2 = 0u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 10152u;
            c.S4 = 0u;
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 7724u;
            while (true) {
                // Interrupts are polled each pass, since the loop makes several allocation and
                // creation calls.
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149397740u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 52u;
                    goto L22;
                }
                c.A0 = 52u;
                c.A1 = c.S0;
                c.RA = 2149397760u;
                CreateEntityFromCurrentEntity_dai(c, m);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                // Each piece stores its index at 48, copies the spawner's facing, and takes a byte
                // from a per-index table into offset 136.
                mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU8(c.At + 7640u);
                mem.WriteU8(c.S0 + 136u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                // The per-piece half-word from S3 is subtracted from offset 2 when facing is
                // non-zero and added when it is zero.
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.At = 2149056512u;
                c.At = c.At + c.S4;
                c.V1 = mem.ReadU16(c.At + 7744u);
                c.S4 = c.S4 + 2u;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.S2 << 2;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                // Offsets 8 and 12 come from two word tables indexed by i·4.
                c.V0 = mem.ReadU32(c.At + 7652u);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU32(c.At + 7688u);
                c.S2 = c.S2 + 1u;
                mem.WriteU32(c.S0 + 12u, c.V0);
                // The loop exits after the ninth piece, when S2 reaches 9.
                c.V0 = (int)c.S2 < 9 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S3 + 2u;
            }
            c.S3 = c.S3 + 2u;
            L22:
            c.A0 = c.S1 + 188u;
            c.RA = 2149397936u;
            Dispatcher.Call(c, m, 2149356448u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1578u;
            c.RA = 2149397956u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149397964u;
            Dispatcher.Call(c, m, 2149356448u);
            L23:
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
            return;
        }
    }
}
