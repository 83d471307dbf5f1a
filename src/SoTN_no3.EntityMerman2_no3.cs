/*
 * Advances an entity by one update: A0 holds its base address, which is copied to S2, and the
 * halfword at +44 picks a handler through a table of code addresses. Most handlers then branch
 * again on a sub-step halfword at +46. Two checks run first and may pass a new step to
 * SetStep_no3: a nonzero byte at +161 leads to 7, and bit 0x100 of the flags word at +52 leads to
 * 8 after any record held under bit 0x800000 is passed to the routine stored at 0x80040000 -
 * 14412. The handlers move the entity and probe points around its position halfwords at +2 and +6
 * (called x and y below). They also create child entities in slots found by 0x801C54D4 and fill a
 * 52-byte record whose index and address are kept in +100 and +124. The local functions set byte
 * +161 when the preceding call leaves V0 nonzero, which feeds the first check on the next update.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Takes the entity address in A0 and, on the normal exit, restores RA and S0 to S4 from
        /// its own frame. Entity fields are offsets from S2 unless a comment says record, child,
        /// block or table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMerman2_no3(CpuContext c, IMemory m) {
            // The cast requires a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            var mem = (PSMemory)m;
            // Opens an 88-byte frame. The top 24 bytes hold RA and S0 to S4, and SP+16 receives
            // the result word of each ground probe below.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 72u, c.S2);
            // S2 is saved before it takes the entity address, because A0 is overwritten before
            // nearly every call while the entity must stay reachable.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S4);
            mem.WriteU32(c.SP + 76u, c.S3);
            mem.WriteU32(c.SP + 68u, c.S1);
            mem.WriteU32(c.SP + 64u, c.S0);
            // A nonzero byte at +161 sends the entity to step 7, but only while the step at +44 is
            // below 7, so steps 7 and 8 are left alone. FlagIfInWater sets this byte and case
            // 0x801D3B7C clears it.
            c.V0 = mem.ReadU8(c.S2 + 161u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 7u;
                    // RA gets a fixed value before each call; the caller's RA is already stored at
                    // SP+84, so these writes are undone at exit.
                    c.RA = 0x801D2E98u;
                    SetStep_no3(c, m);
                }
            }
            // Bit 0x100 of +52 sends any entity whose step is below 8 to step 8. The guard is the
            // step, not the bit, so the bit is not cleared here.
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 1821u;
                    c.RA = 0x801D2EC8u;
                    PlaySfxPositional_no3(c, m);
                    // Bit 0x800000 marks a record acquired by case 0x801D315C or 0x801D3BEC, with
                    // its index in +100. When the bit is set, the index goes to the routine stored
                    // at 0x80040000 - 14412, and mask 0xFF7FFFFF then clears the bit so the index
                    // is passed on only once.
                    c.V0 = mem.ReadU32(c.S2 + 52u);
                    c.V1 = 0x800000u;
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0u) {
                        // Byte +25 is zeroed on both paths, whether or not a record was held.
                        mem.WriteU8(c.S2 + 25u, (byte)0);
                    } else {
                        mem.WriteU8(c.S2 + 25u, (byte)0);
                        c.A0 = mem.ReadU32(c.S2 + 100u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14412u);
                        c.RA = 0x801D2EF4u;
                        // Dispatcher.Call runs the code at the address in V0 with the same context
                        // and memory.
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = 0xFF7F0000u;
                        c.V0 = mem.ReadU32(c.S2 + 52u);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S2 + 52u, c.V0);
                    }
                    // 0xDFFE0000 | 0xFFFF gives the mask 0xDFFEFFFF, which clears bits 0x20000000
                    // and 0x10000 of +52 and keeps the rest, 0x100 included.
                    c.V1 = 0xDFFE0000u;
                    c.V1 = c.V1 | 65535u;
                    c.V0 = mem.ReadU32(c.S2 + 52u);
                    c.A0 = 8u;
                    // Halfword +60 is zeroed before 8 is passed on, so the new step starts with it
                    // cleared.
                    mem.WriteU16(c.S2 + 60u, (ushort)0);
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    c.RA = 0x801D2F28u;
                    SetStep_no3(c, m);
                }
            }
            // Steps 0 to 8 index a table of four-byte code addresses at 0x801B0000 + 30520; step
            // 5, for example, reads the entry at 0x801B0000 + 30540. A step of 9 or more skips the
            // dispatch and goes straight to the epilogue.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 30520u);
                // The address read from the table selects the case; an address not listed is
                // handed to Dispatcher.Call in the default branch.
                switch (c.V0)
                {
                    // Calls InitializeEntity_no3 with the table at 0x80180000 + 2888, then sets
                    // +18 to 8, +36 to 169 and the word +12 to 0xFFFF0000, which is -65536 as a
                    // signed value. A nonzero +48 also raises +22 by one.
                    case 0x801D2F54u:
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 2888u;
                        c.RA = 0x801D2F64u;
                        InitializeEntity_no3(c, m);
                        c.V1 = mem.ReadU16(c.S2 + 48u);
                        c.V0 = 8u;
                        mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
                        c.V0 = 169u;
                        if (c.V1 == 0u) {
                            mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 22u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                        }
                        c.V0 = 0xFFFF0000u;
                        mem.WriteU32(c.S2 + 12u, c.V0);
                        break;

                    // Calls 0x801C4D94 with the table at 0x80180000 + 14732 and the entity in A1,
                    // moves the entity, then probes the point (x, y - 24).
                    case 0x801D2F98u:
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 14732u;
                        c.A1 = c.S2;
                        c.RA = 0x801D2FA8u;
                        Dispatcher.Call(c, m, 0x801C4D94u);
                        c.RA = 0x801D2FB0u;
                        MoveEntity_no3(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        // The probe routine's address is read from 0x80040000 - 14404. It gets x
                        // sign-extended, y minus 24 cut to a signed 16-bit value, the result slot
                        // SP+16 and 0 in A3. For y = 10, A1 becomes -14.
                        c.A1 = mem.ReadU16(c.S2 + 6u);
                        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 - 24u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801D2FD8u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        // A clear bit 8 in the probe result passes 3 to SetStep_no3; while the bit
                        // is set the entity stays in this step.
                        c.V0 = c.V0 & 8u;
                        if (c.V0 == 0u) {
                            c.A0 = 3u;
                            c.RA = 0x801D2FF4u;
                            SetStep_no3(c, m);
                        }
                        break;

                    case 0x801D2FFCu:
                        // Here +46 acts as a once-only flag. While it is 0, random & 3 picks one
                        // of four 8-byte entries at 0x80180000 + 14612, and the entry's first word
                        // goes to +8 and its second to +12. A random result of 6 gives index 2 and
                        // offset 16, so the words at 14628 and 14632 are read. +46 is reset when
                        // the timer at +134 runs out.
                        c.V0 = mem.ReadU16(c.S2 + 46u);
                        if (c.V0 == 0u) {
                            c.RA = 0x801D3014u;
                            Random_no3(c, m);
                            c.V0 = c.V0 & 3u;
                            c.V0 = c.V0 << 3;
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V1 = mem.ReadU32(c.At + 14612u);
                            mem.WriteU32(c.S2 + 8u, c.V1);
                            c.V1 = mem.ReadU16(c.S2 + 46u);
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At + 14616u);
                            c.V1 = c.V1 + 1u;
                            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                            mem.WriteU32(c.S2 + 12u, c.V0);
                        }
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 14732u;
                        c.A1 = c.S2;
                        c.RA = 0x801D305Cu;
                        Dispatcher.Call(c, m, 0x801C4D94u);
                        // When 0x801C4D94 returns 0, the low bit of 0x801C4FD4's result is
                        // inverted into +20: bit 0 set stores 0, bit 0 clear stores 1.
                        if (c.V0 == 0u) {
                            c.RA = 0x801D306Cu;
                            Dispatcher.Call(c, m, 0x801C4FD4u);
                            c.V0 = c.V0 & 1u;
                            c.V0 = c.V0 ^ 1u;
                            mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                        }
                        c.RA = 0x801D3080u;
                        MoveEntity_no3(c, m);
                        // Same probe as the previous case, but y - 24 stays in S0 for the height
                        // limit further down.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S2 + 6u);
                        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.S0 = c.A1 - 24u;
                        c.A1 = c.S0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801D30A8u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 8u;
                        // V0 gets 32768 on both paths, but it is stored into +12 only when bit 8
                        // of the probe result is clear.
                        if (c.V0 != 0u) {
                            c.V0 = 32768u;
                        } else {
                            c.V0 = 32768u;
                            mem.WriteU32(c.S2 + 12u, c.V0);
                        }
                        // Height limit. The signed halfword at table 0x80180000 + 5036 + 8, offset
                        // by 2 when bit 0 of byte +49 is set, is compared with y - 24 plus the
                        // halfword at 0x80070000 + 12434. When the limit is smaller, y becomes
                        // limit minus that halfword minus 24, which puts the sum back at the
                        // limit. With a halfword of 0, a limit of 160 and y = 200, 176 exceeds 160
                        // and y becomes 136.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 5036u;
                        c.V0 = mem.ReadU8(c.S2 + 49u);
                        c.A1 = 0x80070000u;
                        c.A1 = mem.ReadU16(c.A1 + 12434u);
                        c.V0 = c.V0 & 1u;
                        c.V0 = c.V0 << 1;
                        c.A0 = c.V0 + c.A0;
                        c.V0 = c.S0 + c.A1;
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 8u);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.A0 = c.V1;
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A0 - c.A1;
                        } else {
                            c.V0 = c.A0 - c.A1;
                            c.V0 = c.V0 - 24u;
                            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                        }
                        // Byte +134 counts calls. Read values 0 to 32 are stored back plus one and
                        // the case ends; a read of 33 or more resets it and +46 to 0, so counting
                        // from 0 the reset comes on the 34th call.
                        c.V0 = mem.ReadU8(c.S2 + 134u);
                        c.V1 = c.V0 + 1u;
                        c.V0 = (uint)(c.V0 < 33u ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU8(c.S2 + 134u, (byte)c.V1);
                            break;
                        }
                        mem.WriteU8(c.S2 + 134u, (byte)c.V1);
                        mem.WriteU8(c.S2 + 134u, (byte)0);
                        mem.WriteU16(c.S2 + 46u, (ushort)0);
                        c.RA = 0x801D312Cu;
                        // After the reset, a result of 48 or more from 0x801C4F64, compared as
                        // signed, plus a clear random bit 0 passes 4 to SetStep_no3. Otherwise the
                        // zeroed +46 makes the next call pick a new entry from 14612.
                        Dispatcher.Call(c, m, 0x801C4F64u);
                        c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.RA = 0x801D3140u;
                            Random_no3(c, m);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u) {
                                c.A0 = 4u;
                                c.RA = 0x801D3154u;
                                SetStep_no3(c, m);
                            }
                        }
                        break;

                    case 0x801D315Cu:
                        // Sub-step 1 is tested first; 0 and 2 are handled in the else branch, and
                        // any value above 2 does nothing in this case.
                        c.V1 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.RA = 0x801D3334u;
                            // Sub-step 1 moves the entity and compares y - 24 plus the halfword at
                            // 0x80070000 + 12434 with the signed halfword at table 0x80180000 +
                            // 5036 + 6, offset by 2 when bit 0 of byte +49 is set. Only a sum
                            // below that value advances the sub-step.
                            MoveEntity_no3(c, m);
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 5036u;
                            c.V0 = mem.ReadU8(c.S2 + 49u);
                            c.A1 = mem.ReadU16(c.S2 + 6u);
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU16(c.V1 + 12434u);
                            c.V0 = c.V0 & 1u;
                            c.V0 = c.V0 << 1;
                            c.A0 = c.V0 + c.A0;
                            c.V0 = c.A1 - 24u;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0u) {
                                // Once below, the routine stored at 0x80040000 - 14372 gets 1986
                                // in A0. Then 0x801C54D4 searches for a slot between 0x80080000 -
                                // 8648 and 4512 bytes above it, and a zero result means no child
                                // is made.
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                c.A0 = 1986u;
                                c.RA = 0x801D338Cu;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = 0x80080000u;
                                c.A0 = c.A0 - 8648u;
                                c.A1 = c.A0 + 4512u;
                                c.RA = 0x801D339Cu;
                                Dispatcher.Call(c, m, 0x801C54D4u);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.A0 = 59u;
                                } else {
                                    c.A0 = 59u;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 0x801D33B4u;
                                    // The child is created with A0 = 59; its y at +6 is then
                                    // lowered by 24 and it copies the entity's +36.
                                    CreateEntityFromEntity_no3(c, m);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V0 = c.V0 - 24u;
                                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 36u);
                                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                                }
                                // Whether or not a child was made, +30 is zeroed, the 4 bit of
                                // byte +25 is set and +46 advances to 2.
                                c.V1 = mem.ReadU16(c.S2 + 46u);
                                c.V0 = mem.ReadU8(c.S2 + 25u);
                                mem.WriteU16(c.S2 + 30u, (ushort)0);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 | 4u;
                                mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                                mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                            }
                        } else {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0u) {
                                if (c.V1 == 0u) {
                                    // Sub-step 0 zeroes +8 and sets +12 to 0xFFF70000 | 0x8000 =
                                    // 0xFFF78000, which is -557056 as a signed word. It advances
                                    // +46 to 1 and then asks the routine stored at 0x80040000 -
                                    // 14408 for a record, with A0 = 4 and A1 = 1.
                                    c.V1 = 0xFFF70000u;
                                    c.V1 = c.V1 | 32768u;
                                    c.V0 = mem.ReadU16(c.S2 + 46u);
                                    c.A0 = 4u;
                                    mem.WriteU32(c.S2 + 8u, 0u);
                                    mem.WriteU32(c.S2 + 12u, c.V1);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                                    c.A1 = 1u;
                                    c.RA = 0x801D31C8u;
                                    Dispatcher.Call(c, m, c.V0);
                                    // The result is read as a signed 16-bit value. -1 means no
                                    // record: +86 becomes 17 and DestroyEntity_no3 is called on
                                    // this entity.
                                    c.V0 = c.V0 << 16;
                                    c.A1 = (uint)((int)c.V0 >> 16);
                                    c.V0 = 0xffffffffu;
                                    if (c.A1 == c.V0) {
                                        c.V0 = c.A1 << 1;
                                        c.V0 = 17u;
                                        mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                                        c.A0 = c.S2;
                                        c.RA = 0x801D3F14u;
                                        DestroyEntity_no3(c, m);
                                    } else {
                                        // The shifts and adds compute index times 52, since ((3i
                                        // << 2) + i) << 2 = 52i. Index 2 gives 104, so the record
                                        // sits at 0x80080000 + 28652 + 104.
                                        c.V0 = c.A1 << 1;
                                        c.V0 = c.V0 + c.A1;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A1;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = 0x80080000u;
                                        c.V1 = c.V1 + 28652u;
                                        c.S1 = c.V0 + c.V1;
                                        // The record's index goes to +100 and its address to +124,
                                        // bit 0x800000 of +52 marks them as held, and +86 is
                                        // zeroed.
                                        c.V0 = mem.ReadU32(c.S2 + 52u);
                                        c.V1 = 0x800000u;
                                        mem.WriteU16(c.S2 + 86u, (ushort)0);
                                        mem.WriteU32(c.S2 + 100u, c.A1);
                                        mem.WriteU32(c.S2 + 124u, c.S1);
                                        c.V0 = c.V0 | c.V1;
                                        mem.WriteU32(c.S2 + 52u, c.V0);
                                        c.V0 = 18u;
                                        // Record fields: +26 is 18, and +14 is 652, or 653 when
                                        // bit 0 of +48 is set.
                                        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                                        c.V0 = 652u;
                                        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 48u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 == 0u) {
                                            c.V1 = 56u;
                                        } else {
                                            c.V1 = 56u;
                                            c.V0 = 653u;
                                            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                                        }
                                        // Record bytes +12, +24, +36 and +48 get 0, 32, 0 and 32.
                                        // Bytes +13, +25, +37 and +49 get 56, 56, 112 and 112; the
                                        // last two are +13 read back plus 56.
                                        mem.WriteU8(c.S1 + 12u, (byte)0);
                                        c.A0 = mem.ReadU8(c.S1 + 12u);
                                        c.V0 = 32u;
                                        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                                        c.A1 = mem.ReadU8(c.S1 + 24u);
                                        mem.WriteU8(c.S1 + 13u, (byte)c.V1);
                                        c.V0 = mem.ReadU8(c.S1 + 13u);
                                        mem.WriteU8(c.S1 + 25u, (byte)c.V1);
                                        c.V0 = c.V0 + 56u;
                                        mem.WriteU8(c.S1 + 36u, (byte)c.A0);
                                        mem.WriteU8(c.S1 + 48u, (byte)c.A1);
                                        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                                        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                                        // The record holds four x/y halfword pairs at +8/+10,
                                        // +20/+22, +32/+34 and +44/+46. With +20 nonzero the x
                                        // values are x + 15 and x - 17, otherwise x - 15 and x +
                                        // 17; +32 copies +8 and +44 copies +20. For x = 100 and
                                        // +20 nonzero that gives 115, 83, 115 and 83.
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = c.V0 + 15u;
                                            c.V0 = c.V0 - 17u;
                                        } else {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = c.V0 - 15u;
                                            c.V0 = c.V0 + 17u;
                                        }
                                        mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
                                        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S1 + 8u);
                                        c.V1 = mem.ReadU16(c.S1 + 20u);
                                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
                                        c.V1 = mem.ReadU16(c.S2 + 6u);
                                        c.V0 = 64u;
                                        // Record bytes +4 and +5 are 64 and +6 is 160. The whole
                                        // word at +4 is then copied to +16, +28 and +40, so all
                                        // four 12-byte groups start with the same word.
                                        mem.WriteU8(c.S1 + 4u, (byte)c.V0);
                                        mem.WriteU8(c.S1 + 5u, (byte)c.V0);
                                        c.V0 = 160u;
                                        mem.WriteU8(c.S1 + 6u, (byte)c.V0);
                                        c.A0 = mem.ReadU32(c.S1 + 4u);
                                        c.A1 = mem.ReadU32(c.S1 + 4u);
                                        c.A2 = mem.ReadU32(c.S1 + 4u);
                                        // y - 17 goes to record +10 and +22, and that value plus
                                        // 56 goes to +34 and +46; for y = 50 these are 33, 33, 89
                                        // and 89.
                                        c.V1 = c.V1 - 17u;
                                        mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
                                        c.V0 = mem.ReadU16(c.S1 + 10u);
                                        mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                                        mem.WriteU32(c.S1 + 16u, c.A0);
                                        mem.WriteU32(c.S1 + 28u, c.A1);
                                        mem.WriteU32(c.S1 + 40u, c.A2);
                                        c.V0 = c.V0 + 56u;
                                        mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                                        // Record +50 is 6 and record +38 copies the entity's +36.
                                        c.V1 = mem.ReadU16(c.S2 + 36u);
                                        c.V0 = 6u;
                                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
                                    }
                                } else {
                                    c.V1 = 0xFFF70000u;
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    // Sub-step 2 compares +12 with 0xFFFF4000, which is -49152. At
                                    // or below it, the record follows the entity and is shaded by
                                    // speed. Above it, record +50 becomes 8, +86 becomes 18, byte
                                    // +71 becomes 8 and +30 drops by 128.
                                    c.V0 = 0xFFFF0000u;
                                    c.V0 = c.V0 | 16384u;
                                    c.V1 = mem.ReadU32(c.S2 + 12u);
                                    c.S1 = mem.ReadU32(c.S2 + 124u);
                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.V0 = 8u;
                                        // The record's x and y pairs are rebuilt from the current
                                        // position exactly as in sub-step 0.
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = c.V0 + 15u;
                                            c.V0 = c.V0 - 17u;
                                        } else {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = c.V0 - 15u;
                                            c.V0 = c.V0 + 17u;
                                        }
                                        mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
                                        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S1 + 8u);
                                        c.V1 = mem.ReadU16(c.S1 + 20u);
                                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
                                        c.V0 = mem.ReadU16(c.S2 + 6u);
                                        c.V0 = c.V0 - 17u;
                                        mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.S1 + 10u);
                                        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                                        c.V1 = c.V1 + 56u;
                                        mem.WriteU16(c.S1 + 34u, (ushort)c.V1);
                                        mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                                        // Shade from speed: |+12| >> 12, minus 10, masked to a
                                        // byte and halved, gives s. Bytes +4 and +5 become 128 - s
                                        // and +6 becomes s + 192, stored as bytes. For -557056 the
                                        // steps give 136, 126 and 63, so 65, 65 and 255; for
                                        // -65536 they give 16, 6 and 3, so 125, 125 and 195.
                                        c.V0 = mem.ReadU32(c.S2 + 12u);
                                        c.V1 = 128u;
                                        if ((int)c.V0 < 0) {
                                            c.V0 = 0u - c.V0;
                                        }
                                        c.V0 = (uint)((int)c.V0 >> 12);
                                        c.V0 = c.V0 - 10u;
                                        c.V0 = c.V0 & 255u;
                                        c.V0 = c.V0 >> 1;
                                        c.V1 = c.V1 - c.V0;
                                        c.V0 = c.V0 + 192u;
                                        mem.WriteU8(c.S1 + 4u, (byte)c.V1);
                                        mem.WriteU8(c.S1 + 5u, (byte)c.V1);
                                        mem.WriteU8(c.S1 + 6u, (byte)c.V0);
                                        // The new leading word is copied to the other three
                                        // groups, as in sub-step 0.
                                        c.V0 = mem.ReadU32(c.S1 + 4u);
                                        c.V1 = mem.ReadU32(c.S1 + 4u);
                                        c.A0 = mem.ReadU32(c.S1 + 4u);
                                        mem.WriteU32(c.S1 + 16u, c.V0);
                                        mem.WriteU32(c.S1 + 28u, c.V1);
                                        mem.WriteU32(c.S1 + 40u, c.A0);
                                    } else {
                                        c.V0 = 8u;
                                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                        c.V0 = 18u;
                                        mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 30u);
                                        c.V1 = 8u;
                                        mem.WriteU8(c.S2 + 71u, (byte)c.V1);
                                        c.V0 = c.V0 - 128u;
                                        mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                                    }
                                    // While +12 is negative, a child with A0 = 64 is created from
                                    // the same slot range as above. Its x shifts by (random & 3) *
                                    // 4 - 6, which is -6, -2, 2 or 6, and its +36 is one above the
                                    // entity's.
                                    c.V0 = mem.ReadU32(c.S2 + 12u);
                                    if ((int)c.V0 < 0) {
                                        c.A0 = 0x80080000u;
                                        c.A0 = c.A0 - 8648u;
                                        c.A1 = c.A0 + 4512u;
                                        c.RA = 0x801D350Cu;
                                        Dispatcher.Call(c, m, 0x801C54D4u);
                                        c.S0 = c.V0;
                                        if (c.S0 == 0u) {
                                            c.A0 = 64u;
                                        } else {
                                            c.A0 = 64u;
                                            c.A1 = c.S2;
                                            c.A2 = c.S0;
                                            c.RA = 0x801D3524u;
                                            CreateEntityFromEntity_no3(c, m);
                                            c.RA = 0x801D352Cu;
                                            Random_no3(c, m);
                                            c.V0 = c.V0 & 3u;
                                            c.V1 = mem.ReadU16(c.S0 + 2u);
                                            c.V0 = c.V0 << 2;
                                            c.V1 = c.V1 - 6u;
                                            c.V1 = c.V1 + c.V0;
                                            mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                                            c.V0 = mem.ReadU16(c.S2 + 36u);
                                            c.V0 = c.V0 + 1u;
                                            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                                        }
                                        // V0 is reloaded so the positive test below sees the
                                        // current +12, whichever branch ran.
                                        c.V0 = mem.ReadU32(c.S2 + 12u);
                                    }
                                    // Only a positive +12 calls CheckMermanEnteringWater_no3 with
                                    // 27, and its return value is not used here.
                                    if ((int)c.V0 > 0) {
                                        c.A0 = 27u;
                                        c.RA = 0x801D356Cu;
                                        CheckMermanEnteringWater_no3(c, m);
                                    }
                                    // A nonzero byte +160 sets bits 0xC0000000 of +52, moves the
                                    // entity and adds 16384 to +12. Starting from -557056, 34 such
                                    // calls bring it to 0.
                                    c.V0 = mem.ReadU8(c.S2 + 160u);
                                    if (c.V0 != 0u) {
                                        c.V1 = 0xC0000000u;
                                        c.V0 = mem.ReadU32(c.S2 + 52u);
                                        c.V0 = c.V0 | c.V1;
                                        mem.WriteU32(c.S2 + 52u, c.V0);
                                        c.RA = 0x801D35FCu;
                                        MoveEntity_no3(c, m);
                                        c.V0 = mem.ReadU32(c.S2 + 12u);
                                        c.V0 = c.V0 + 16384u;
                                        mem.WriteU32(c.S2 + 12u, c.V0);
                                    } else {
                                        // Otherwise 0x801C5074 is called with the table at
                                        // 0x80180000 + 14648. When bit 0 of its result is set, the
                                        // index in +100 goes to the routine at 0x80040000 - 14412,
                                        // byte +71 becomes 21, bit 0x800000 of +52 and the 4 bit
                                        // of +25 are cleared, and 5 is passed to SetStep_no3.
                                        c.V1 = 0xC0000000u;
                                        c.A0 = 0x80180000u;
                                        c.A0 = c.A0 + 14648u;
                                        c.RA = 0x801D358Cu;
                                        Dispatcher.Call(c, m, 0x801C5074u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u) {
                                            c.A0 = mem.ReadU32(c.S2 + 100u);
                                            c.V0 = 0x80040000u;
                                            c.V0 = mem.ReadU32(c.V0 - 14412u);
                                            c.RA = 0x801D35B0u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.A1 = 0xFF7F0000u;
                                            c.A1 = c.A1 | 65535u;
                                            c.A0 = 5u;
                                            c.V0 = 21u;
                                            mem.WriteU8(c.S2 + 71u, (byte)c.V0);
                                            c.V0 = mem.ReadU32(c.S2 + 52u);
                                            c.V1 = mem.ReadU8(c.S2 + 25u);
                                            c.V0 = c.V0 & c.A1;
                                            c.V1 = c.V1 & 251u;
                                            mem.WriteU32(c.S2 + 52u, c.V0);
                                            mem.WriteU8(c.S2 + 25u, (byte)c.V1);
                                            c.RA = 0x801D35E0u;
                                            SetStep_no3(c, m);
                                        }
                                    }
                                } else {
                                    c.V0 = 0xFFFF0000u;
                                }
                            }
                        }
                        break;

                    case 0x801D3610u:
                        // Sub-steps run 0, 1, 2, with 1 tested first; values above 2 do nothing.
                        c.V1 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            // Sub-step 1 sets the direction halfword +20 from the inverted low bit
                            // of 0x801C4FD4. It loads timer byte +134 from one of four bytes at
                            // 0x80180000 + 14644, picked by random & 3, and advances to 2.
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.RA = 0x801D3684u;
                            Dispatcher.Call(c, m, 0x801C4FD4u);
                            c.V0 = c.V0 & 1u;
                            c.V0 = c.V0 ^ 1u;
                            mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                            c.RA = 0x801D3694u;
                            Random_no3(c, m);
                            c.V0 = c.V0 & 3u;
                            c.V1 = mem.ReadU16(c.S2 + 46u);
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU8(c.At + 14644u);
                            c.V1 = c.V1 + 1u;
                            mem.WriteU8(c.S2 + 134u, (byte)c.V0);
                            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                        } else {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0u) {
                                if (c.V1 == 0u) {
                                    // Sub-step 0 waits until 0x801C4D94, called with the table at
                                    // 0x80180000 + 14724, returns 0. It then zeroes +80 and +82
                                    // and advances.
                                    c.A0 = 0x80180000u;
                                    c.A0 = c.A0 + 14724u;
                                    c.A1 = c.S2;
                                    c.RA = 0x801D365Cu;
                                    Dispatcher.Call(c, m, 0x801C4D94u);
                                    if (c.V0 == 0u) {
                                        c.V0 = mem.ReadU16(c.S2 + 46u);
                                        mem.WriteU16(c.S2 + 80u, (ushort)0);
                                        mem.WriteU16(c.S2 + 82u, (ushort)0);
                                        c.V0 = c.V0 + 1u;
                                        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                    }
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    // Sub-step 2 calls 0x801C4D94 with the table at 14688, then
                                    // UnkCollisionFunc2_no3 with 0x80180000 + 14680. A result of
                                    // exactly 255 flips +20 before the speed is chosen.
                                    c.A0 = 0x80180000u;
                                    c.A0 = c.A0 + 14688u;
                                    c.A1 = c.S2;
                                    c.RA = 0x801D36C8u;
                                    Dispatcher.Call(c, m, 0x801C4D94u);
                                    c.A0 = 0x80180000u;
                                    c.A0 = c.A0 + 14680u;
                                    c.RA = 0x801D36D8u;
                                    UnkCollisionFunc2_no3(c, m);
                                    c.V1 = c.V0;
                                    c.V0 = 255u;
                                    if (c.V1 == c.V0) {
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        c.V0 = c.V0 ^ 1u;
                                        mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                                    }
                                    // +8 becomes 0x6000 (24576) when +20 is nonzero and 0xFFFFA000
                                    // (-24576) when it is zero.
                                    c.V0 = mem.ReadU16(c.S2 + 20u);
                                    if (c.V0 != 0u) {
                                        c.V0 = 0x6000u;
                                    } else {
                                        c.V0 = 0x6000u;
                                        c.V0 = 0xFFFFA000u;
                                    }
                                    mem.WriteU32(c.S2 + 8u, c.V0);
                                    // Bit 128 of the collision result adds +8 to the word at +0 on
                                    // this call.
                                    c.V0 = c.V1 & 128u;
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V1 = mem.ReadU32(c.S2 + 8u);
                                        c.V0 = c.V0 + c.V1;
                                        mem.WriteU32(c.S2, c.V0);
                                    }
                                    // When bit 0 of +48 is set, +8 is doubled to ±49152. The
                                    // second test of the same bit then always passes, so the water
                                    // check runs and the case ends without touching the +134
                                    // timer.
                                    c.V0 = mem.ReadU16(c.S2 + 48u);
                                    c.V0 = c.V0 & 1u;
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU32(c.S2 + 8u);
                                        c.V1 = mem.ReadU16(c.S2 + 48u);
                                        c.V0 = c.V0 << 1;
                                        c.V1 = c.V1 & 1u;
                                        mem.WriteU32(c.S2 + 8u, c.V0);
                                        if (c.V1 != 0u) {
                                            CheckWaterAndFlag();
                                            break;
                                        }
                                    }
                                    // The timer counts only while x has no bits in 0xFF00, that is
                                    // while it lies in 0 to 255; a timer of 0 wraps to 255. When
                                    // it reaches 0, random bit 1 passes 6 to SetStep_no3, while
                                    // bit 0 sets +46 back to 1 so the next call reloads the timer.
                                    // The water check runs either way.
                                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                                    c.V0 = c.V0 & 65280u;
                                    if (c.V0 == 0u) {
                                        c.V0 = mem.ReadU8(c.S2 + 134u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.S2 + 134u, (byte)c.V0);
                                        c.V0 = c.V0 & 255u;
                                        if (c.V0 == 0u) {
                                            c.RA = 0x801D3794u;
                                            Random_no3(c, m);
                                            c.V0 = c.V0 & 1u;
                                            if (c.V0 != 0u) {
                                                c.A0 = 6u;
                                                c.RA = 0x801D3B64u;
                                                SetStep_no3(c, m);
                                            } else {
                                                c.A0 = 6u;
                                                c.V0 = mem.ReadU16(c.S2 + 46u);
                                                c.V0 = c.V0 - 1u;
                                                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                            }
                                        }
                                        CheckWaterAndFlag();
                                    }
                                }
                            }
                        }
                        break;

                    case 0x801D37B4u:
                        // Sub-step 1 is tested first; sub-step 0 only sets direction and advances,
                        // and values above 3 do nothing.
                        c.V1 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 14700u;
                            c.A1 = c.S2;
                            c.RA = 0x801D382Cu;
                            Dispatcher.Call(c, m, 0x801C4D94u);
                            if (c.V0 == 0u) {
                                // Sub-step 1 waits for 0x801C4D94 with the table at 14700 to
                                // return 0. It then plays 1634 and creates a child with A0 = 60 in
                                // a slot between 0x80080000 - 22184 and 6016 bytes above it; the
                                // child's y is lowered by 12 and it copies +20.
                                c.A0 = 1634u;
                                c.RA = 0x801D383Cu;
                                PlaySfxPositional_no3(c, m);
                                c.S1 = 0x80080000u;
                                c.S1 = c.S1 - 22184u;
                                c.A0 = c.S1;
                                c.A1 = c.S1 + 6016u;
                                c.RA = 0x801D3850u;
                                Dispatcher.Call(c, m, 0x801C54D4u);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.S3 = 0u;
                                } else {
                                    c.S3 = 0u;
                                    c.A0 = 60u;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 0x801D386Cu;
                                    CreateEntityFromEntity_no3(c, m);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V0 = c.V0 - 12u;
                                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 20u);
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                // Three more children with A0 = 62 are requested from a range
                                // starting 12032 bytes past the first and spanning 6016 bytes. S3
                                // counts attempts, not successes, so the loop always runs three
                                // times. S1 grows by 8 each round, giving x offsets of 8, 16 and
                                // 24 on the side +20 picks: for x = 100 and +20 nonzero, 108, 116
                                // and 124.
                                c.S4 = c.S1 + 12032u;
                                c.S1 = 0u;
                                while (true) {
                                    // Polled once per round, before the slot search.
                                    Interrupts.Poll(c, m);
                                    c.A0 = c.S4;
                                    c.A1 = c.S4 + 6016u;
                                    c.RA = 0x801D389Cu;
                                    Dispatcher.Call(c, m, 0x801C54D4u);
                                    c.S0 = c.V0;
                                    // A zero slot address skips creation for this round, but the
                                    // attempt still counts.
                                    if (c.S0 == 0u) {
                                        c.A0 = 62u;
                                    } else {
                                        c.A0 = 62u;
                                        c.A1 = c.S2;
                                        c.A2 = c.S0;
                                        c.RA = 0x801D38B4u;
                                        CreateEntityFromEntity_no3(c, m);
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S0 + 2u);
                                            c.V0 = c.V0 + 8u;
                                            c.V0 = c.V0 + c.S1;
                                        } else {
                                            c.V0 = mem.ReadU16(c.S0 + 2u);
                                            c.V0 = c.V0 - 8u;
                                            c.V0 = c.V0 - c.S1;
                                        }
                                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 6u);
                                        c.V0 = c.V0 - 12u;
                                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        // Only the child made when S3 is 0 also gets +48 = 1.
                                        if (c.S3 != 0u) {
                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                        } else {
                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                            c.V0 = 1u;
                                            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                        }
                                    }
                                    c.S3 = c.S3 + 1u;
                                    c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S1 = c.S1 + 8u;
                                }
                                c.S1 = c.S1 + 8u;
                                // After the loop, +140 is set to 1, +30 is zeroed and the 4 bit of
                                // +25 is set. +8 becomes 0x60000 (393216) when +20 is 0 and
                                // 0xFFFA0000 (-393216) otherwise, +12 becomes -4096, y drops by 1
                                // and the sub-step goes to 2.
                                c.V0 = 1u;
                                mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                                c.V0 = mem.ReadU8(c.S2 + 25u);
                                c.V1 = mem.ReadU16(c.S2 + 20u);
                                mem.WriteU16(c.S2 + 30u, (ushort)0);
                                c.V0 = c.V0 | 4u;
                                if (c.V1 == 0u) {
                                    mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                                    c.V0 = 0x60000u;
                                } else {
                                    mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                                    c.V0 = 0xFFFA0000u;
                                }
                                mem.WriteU32(c.S2 + 8u, c.V0);
                                c.V1 = mem.ReadU16(c.S2 + 46u);
                                c.V0 = 0xFFFFF000u;
                                mem.WriteU32(c.S2 + 12u, c.V0);
                                c.V0 = mem.ReadU16(c.S2 + 6u);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                                mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                            }
                        } else {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0u) {
                                if (c.V1 == 0u) {
                                    // Sub-step 0 stores the inverted low bit of 0x801C4FD4 in +20
                                    // and advances to 1 on the same call.
                                    c.RA = 0x801D3800u;
                                    Dispatcher.Call(c, m, 0x801C4FD4u);
                                    c.V0 = c.V0 & 1u;
                                    c.V1 = mem.ReadU16(c.S2 + 46u);
                                    c.V0 = c.V0 ^ 1u;
                                    mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                                    c.V1 = c.V1 + 1u;
                                    mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    // Sub-step 2 doubles +140, read as signed, while it is below
                                    // 256 and bit 0 of the word at 0x80040000 - 13928 is set. From
                                    // 1 it reaches 256 after eight doublings and then stays there.
                                    c.V0 = 3u;
                                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
                                    c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.V0 = 0x80040000u;
                                        c.V0 = mem.ReadU32(c.V0 - 13928u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 == 0u) {
                                            c.V0 = c.V1 << 1;
                                        } else {
                                            c.V0 = c.V1 << 1;
                                            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                                        }
                                    }
                                    // A nonzero +8 moves by 12288 each call, up when +20 is
                                    // nonzero and down when it is zero, and a zero +8 stays zero.
                                    // From ±393216 it reaches 0 after 32 calls.
                                    c.V1 = mem.ReadU32(c.S2 + 8u);
                                    if (c.V1 != 0u) {
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 + 12288u;
                                        } else {
                                            c.V0 = c.V1 + 12288u;
                                            c.V0 = c.V1 - 12288u;
                                        }
                                        mem.WriteU32(c.S2 + 8u, c.V0);
                                    }
                                    // The probe point is x + 20 when +20 is 0 and x - 20
                                    // otherwise, at y + 8. Bit 0 of the result zeroes +8.
                                    c.A0 = mem.ReadU16(c.S2 + 2u);
                                    c.V0 = mem.ReadU16(c.S2 + 6u);
                                    c.V1 = mem.ReadU16(c.S2 + 20u);
                                    if (c.V1 == 0u) {
                                        c.A1 = c.V0 + 8u;
                                        c.A0 = c.A0 + 20u;
                                    } else {
                                        c.A1 = c.V0 + 8u;
                                        c.A0 = c.A0 - 20u;
                                    }
                                    c.A0 = c.A0 << 16;
                                    c.A0 = (uint)((int)c.A0 >> 16);
                                    c.A1 = c.A1 << 16;
                                    c.A1 = (uint)((int)c.A1 >> 16);
                                    c.A2 = c.SP + 16u;
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 14404u);
                                    c.A3 = 0u;
                                    c.RA = 0x801D3A18u;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = mem.ReadU32(c.SP + 16u);
                                    c.V0 = c.V0 & 1u;
                                    if (c.V0 != 0u) {
                                        mem.WriteU32(c.S2 + 8u, 0u);
                                    }
                                    // Each call, +30 grows by +140 and +12 drops by 8192; then
                                    // 0x801C5074 is checked with the table at 0x80180000 + 14648.
                                    c.A0 = 0x80180000u;
                                    c.A0 = c.A0 + 14648u;
                                    c.V0 = mem.ReadU16(c.S2 + 30u);
                                    c.A1 = mem.ReadU16(c.S2 + 140u);
                                    c.V1 = mem.ReadU32(c.S2 + 12u);
                                    c.V0 = c.V0 + c.A1;
                                    c.V1 = c.V1 - 8192u;
                                    mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                                    mem.WriteU32(c.S2 + 12u, c.V1);
                                    c.RA = 0x801D3A58u;
                                    Dispatcher.Call(c, m, 0x801C5074u);
                                    c.V0 = c.V0 & 1u;
                                    // When bit 0 is set, +8 becomes 0xFFFD8000 (-163840) if +20 is
                                    // nonzero or 0x28000 (163840) if it is zero. +140 becomes 4, y
                                    // grows by 10 and the sub-step goes to 3.
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = 0xFFFD0000u;
                                        } else {
                                            c.V0 = 0xFFFD0000u;
                                            c.V0 = 0x20000u;
                                        }
                                        c.V0 = c.V0 | 32768u;
                                        mem.WriteU32(c.S2 + 8u, c.V0);
                                        c.V1 = mem.ReadU16(c.S2 + 46u);
                                        c.V0 = 4u;
                                        mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 6u);
                                        c.V1 = c.V1 + 1u;
                                        c.V0 = c.V0 + 10u;
                                        mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                                        mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
                                    }
                                    // V0 is reloaded from byte +160 before FlagIfInWater, so +161
                                    // follows +160 rather than the return value of
                                    // CheckMermanEnteringWater_no3.
                                    c.A0 = 27u;
                                    c.RA = 0x801D3AA8u;
                                    CheckMermanEnteringWater_no3(c, m);
                                    c.V0 = mem.ReadU8(c.S2 + 160u);
                                    FlagIfInWater();
                                } else {
                                    c.V0 = 3u;
                                    if (c.V1 == c.V0) {
                                        // Sub-step 3 probes the same point as sub-step 2, moves,
                                        // and adds 192 to +30 each call. Once +30, read as a
                                        // signed 16-bit value, exceeds 4096, y drops by 10, the 4
                                        // bit of +25 is cleared and 5 is passed to SetStep_no3.
                                        // From 0 this takes 22 calls, since 21 × 192 = 4032 and 22
                                        // × 192 = 4224.
                                        c.A0 = mem.ReadU16(c.S2 + 2u);
                                        c.V0 = mem.ReadU16(c.S2 + 6u);
                                        c.V1 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V1 == 0u) {
                                            c.A1 = c.V0 + 8u;
                                            c.A0 = c.A0 + 20u;
                                        } else {
                                            c.A1 = c.V0 + 8u;
                                            c.A0 = c.A0 - 20u;
                                        }
                                        c.A0 = c.A0 << 16;
                                        c.A0 = (uint)((int)c.A0 >> 16);
                                        c.A1 = c.A1 << 16;
                                        c.A1 = (uint)((int)c.A1 >> 16);
                                        c.A2 = c.SP + 16u;
                                        c.V0 = 0x80040000u;
                                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                                        c.A3 = 0u;
                                        c.RA = 0x801D3B00u;
                                        Dispatcher.Call(c, m, c.V0);
                                        c.V0 = mem.ReadU32(c.SP + 16u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u) {
                                            mem.WriteU32(c.S2 + 8u, 0u);
                                        }
                                        c.RA = 0x801D3B20u;
                                        MoveEntity_no3(c, m);
                                        c.V0 = mem.ReadU16(c.S2 + 30u);
                                        c.V0 = c.V0 + 192u;
                                        mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                                        c.V0 = c.V0 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0);
                                        if (c.V0 != 0u) {
                                            c.A0 = 5u;
                                        } else {
                                            c.A0 = 5u;
                                            c.V0 = mem.ReadU16(c.S2 + 6u);
                                            c.V1 = mem.ReadU8(c.S2 + 25u);
                                            c.V0 = c.V0 - 10u;
                                            c.V1 = c.V1 & 251u;
                                            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                                            mem.WriteU8(c.S2 + 25u, (byte)c.V1);
                                            c.RA = 0x801D3B64u;
                                            SetStep_no3(c, m);
                                        }
                                        CheckWaterAndFlag();
                                    }
                                }
                            }
                        }
                        break;

                    case 0x801D3B7Cu:
                        // On the first call (+46 = 0) this case sets bits 0xC0000000 of +52 and
                        // marks +46. Every call then moves the entity and adds 16384 to +12.
                        c.V0 = mem.ReadU16(c.S2 + 46u);
                        if (c.V0 != 0u) {
                            c.A0 = 0xC0000000u;
                        } else {
                            c.A0 = 0xC0000000u;
                            c.V0 = mem.ReadU16(c.S2 + 46u);
                            c.V1 = mem.ReadU32(c.S2 + 52u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 | c.A0;
                            mem.WriteU32(c.S2 + 52u, c.V1);
                            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                        }
                        c.RA = 0x801D3BACu;
                        MoveEntity_no3(c, m);
                        c.V0 = mem.ReadU32(c.S2 + 12u);
                        c.A0 = 27u;
                        c.V0 = c.V0 + 16384u;
                        mem.WriteU32(c.S2 + 12u, c.V0);
                        c.RA = 0x801D3BC0u;
                        CheckMermanEnteringWater_no3(c, m);
                        // Only when CheckMermanEnteringWater_no3 returns 0 and byte +160 is 0 is
                        // +161 cleared and 5 passed on. If +161 stayed 1, the check at the top
                        // would pass 7 again whenever the step is below 7.
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU8(c.S2 + 160u);
                            if (c.V0 == 0u) {
                                mem.WriteU8(c.S2 + 161u, (byte)0);
                                c.A0 = 5u;
                                c.RA = 0x801D3BE4u;
                                SetStep_no3(c, m);
                            }
                        }
                        break;

                    case 0x801D3BECu:
                        // Sub-steps run 0, 1, 2, with 1 tested first; values above 2 do nothing.
                        c.V1 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            // Sub-step 1 calls 0x801C5074 with the table at 14664 and lowers +12
                            // by 12288 each call. It keeps the block addressed by the record's
                            // first word at x + 3 (x - 3 when +20 is nonzero) and y + 2, then
                            // calls UnkPrimHelper_no3 with the record.
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 14664u;
                            c.RA = 0x801D3DE4u;
                            Dispatcher.Call(c, m, 0x801C5074u);
                            c.S1 = mem.ReadU32(c.S2 + 124u);
                            c.V0 = mem.ReadU32(c.S2 + 12u);
                            c.V1 = mem.ReadU16(c.S2 + 20u);
                            c.V0 = c.V0 - 12288u;
                            if (c.V1 == 0u) {
                                mem.WriteU32(c.S2 + 12u, c.V0);
                                c.V0 = mem.ReadU16(c.S2 + 2u);
                                c.V1 = mem.ReadU32(c.S1);
                                c.V0 = c.V0 + 3u;
                            } else {
                                mem.WriteU32(c.S2 + 12u, c.V0);
                                c.V0 = mem.ReadU16(c.S2 + 2u);
                                c.V1 = mem.ReadU32(c.S1);
                                c.V0 = c.V0 - 3u;
                            }
                            mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                            c.A0 = c.S1;
                            c.V0 = mem.ReadU16(c.S2 + 6u);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = c.V0 + 2u;
                            mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
                            c.RA = 0x801D3E34u;
                            UnkPrimHelper_no3(c, m);
                            // Tests divisibility by 10 without a divide. The word at 0x80040000 -
                            // 13928 times 0xCCCCCCCD, with the high 32 bits shifted right by 3, is
                            // that word divided by 10; multiplying back by 10 as (q*4 + q)*2 and
                            // comparing shows whether the remainder is 0. For 30 the high word is
                            // 24, q is 3 and the product is 30, a match; for 35, q is also 3 and
                            // 30 differs.
                            c.V0 = 0xCCCC0000u;
                            c.A0 = 0x80040000u;
                            c.A0 = mem.ReadU32(c.A0 - 13928u);
                            c.V0 = c.V0 | 52429u;
                            ulong product = (ulong)c.A0 * (ulong)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V1 = c.HI;
                            c.V1 = c.V1 >> 3;
                            c.V0 = c.V1 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 1;
                            if (c.A0 == c.V0) {
                                // On each such tenth value, record +14 grows by 2. Below 672, a
                                // child with A0 = 63 is created from the range starting at
                                // 0x80080000 - 10152 and copies +20, the new +14 into its +48, and
                                // +36. From 658 or 659 this makes at most six children; at 672 or
                                // above, record +50 becomes 8 and the sub-step goes to 2.
                                c.V0 = mem.ReadU16(c.S1 + 14u);
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 14u);
                                c.V0 = (uint)(c.V0 < 672u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 8u;
                                    c.A0 = 0x80080000u;
                                    c.A0 = c.A0 - 10152u;
                                    c.A1 = c.A0 + 6016u;
                                    c.RA = 0x801D3EB0u;
                                    Dispatcher.Call(c, m, 0x801C54D4u);
                                    c.S0 = c.V0;
                                    if (c.S0 == 0u) {
                                        c.A0 = 63u;
                                    } else {
                                        c.A0 = 63u;
                                        c.A1 = c.S2;
                                        c.A2 = c.S0;
                                        c.RA = 0x801D3EC8u;
                                        CreateEntityFromEntity_no3(c, m);
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S1 + 14u);
                                        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 36u);
                                        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                                    }
                                } else {
                                    c.V0 = 8u;
                                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 46u);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                }
                            }
                            // The water check's result is not used on this path.
                            c.A0 = 27u;
                            c.RA = 0x801D3EF4u;
                            CheckMermanEnteringWater_no3(c, m);
                        } else {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0u) {
                                if (c.V1 == 0u) {
                                    // Sub-step 0 sets +86 to 14 and bits 0xC0000000 of +52. +8
                                    // becomes 0x20000 (131072) when bit 0 of 0x801C4FD4 is set and
                                    // 0xFFFE0000 (-131072) when it is clear, +12 becomes -65536
                                    // and the sub-step advances. A record is then requested with
                                    // A0 = 4 and A1 = 2.
                                    c.V0 = 14u;
                                    mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                                    c.V0 = mem.ReadU32(c.S2 + 52u);
                                    c.V1 = 0xC0000000u;
                                    c.V0 = c.V0 | c.V1;
                                    mem.WriteU32(c.S2 + 52u, c.V0);
                                    c.RA = 0x801D3C40u;
                                    Dispatcher.Call(c, m, 0x801C4FD4u);
                                    c.V0 = c.V0 & 1u;
                                    if (c.V0 != 0u) {
                                        c.V0 = 0x20000u;
                                    } else {
                                        c.V0 = 0x20000u;
                                        c.V0 = 0xFFFE0000u;
                                    }
                                    mem.WriteU32(c.S2 + 8u, c.V0);
                                    c.A0 = 4u;
                                    c.V0 = mem.ReadU16(c.S2 + 46u);
                                    c.V1 = 0xFFFF0000u;
                                    mem.WriteU32(c.S2 + 12u, c.V1);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                                    c.A1 = 2u;
                                    c.RA = 0x801D3C80u;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = c.V0 << 16;
                                    c.A1 = (uint)((int)c.V0 >> 16);
                                    c.V0 = 0xffffffffu;
                                    // A result of -1 skips the record setup. Otherwise index and
                                    // address are stored and flagged with the same 52-byte stride
                                    // as in case 0x801D315C, and UnkPolyFunc2_no3 gets the record.
                                    if (c.A1 == c.V0) {
                                        c.V0 = c.A1 << 1;
                                    } else {
                                        c.V0 = c.A1 << 1;
                                        c.V0 = c.V0 + c.A1;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A1;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = 0x80080000u;
                                        c.V1 = c.V1 + 28652u;
                                        c.S1 = c.V0 + c.V1;
                                        c.A0 = c.S1;
                                        c.V0 = mem.ReadU32(c.S2 + 52u);
                                        c.V1 = 0x800000u;
                                        mem.WriteU32(c.S2 + 100u, c.A1);
                                        mem.WriteU32(c.S2 + 124u, c.S1);
                                        c.V0 = c.V0 | c.V1;
                                        mem.WriteU32(c.S2 + 52u, c.V0);
                                        c.RA = 0x801D3CD0u;
                                        UnkPolyFunc2_no3(c, m);
                                        c.V0 = 18u;
                                        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                                        // Record +14 is 658, or 659 when bit 0 of +48 is set;
                                        // sub-step 1 raises it in steps of 2 toward 672.
                                        c.V0 = 658u;
                                        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 48u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 == 0u) {
                                            c.V0 = 659u;
                                        } else {
                                            c.V0 = 659u;
                                            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                                        }
                                        // Record bytes +12 and +24 take 200 and 240 when +20 is 0,
                                        // and 240 and 200 otherwise, since 456 stored as a byte is
                                        // 200. +36 and +48 copy them, +13 and +25 are 0, and +37
                                        // and +49 are 48.
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 == 0u) {
                                            c.V0 = 240u;
                                            c.V0 = 200u;
                                            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                                            c.V0 = 240u;
                                        } else {
                                            c.V0 = 240u;
                                            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                                            c.V0 = 456u;
                                        }
                                        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                                        c.V1 = mem.ReadU8(c.S1 + 12u);
                                        c.A0 = mem.ReadU8(c.S1 + 24u);
                                        mem.WriteU8(c.S1 + 13u, (byte)0);
                                        c.V0 = mem.ReadU8(c.S1 + 13u);
                                        mem.WriteU8(c.S1 + 25u, (byte)0);
                                        c.V0 = c.V0 + 48u;
                                        mem.WriteU8(c.S1 + 36u, (byte)c.V1);
                                        mem.WriteU8(c.S1 + 48u, (byte)c.A0);
                                        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                                        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                                        // Record +50 is 2 and record +38 is the entity's +36 plus
                                        // 1. Through the record's first word, the block's +28, +30
                                        // and byte +42 get 40, 48 and 128, and its +20 and +10 get
                                        // x - 3 (x + 3 when +20 is 0) and y + 2.
                                        c.V0 = mem.ReadU16(c.S2 + 36u);
                                        c.V1 = 2u;
                                        mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                                        c.V1 = mem.ReadU32(c.S1);
                                        c.V0 = c.V0 + 1u;
                                        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                        c.V0 = 40u;
                                        mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
                                        c.V1 = mem.ReadU32(c.S1);
                                        c.V0 = 48u;
                                        mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
                                        c.V1 = mem.ReadU32(c.S1);
                                        c.V0 = 128u;
                                        mem.WriteU8(c.V1 + 42u, (byte)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 20u);
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = mem.ReadU32(c.S1);
                                            c.V0 = c.V0 - 3u;
                                        } else {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = mem.ReadU32(c.S1);
                                            c.V0 = c.V0 + 3u;
                                        }
                                        mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S2 + 6u);
                                        c.V1 = mem.ReadU32(c.S1);
                                        c.V0 = c.V0 + 2u;
                                        mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
                                    }
                                    c.A0 = c.S1;
                                    c.RA = 0x801D3DCCu;
                                    UnkPrimHelper_no3(c, m);
                                } else {
                                    c.V0 = 14u;
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    // Sub-step 2 plays 1627, calls CreateExplosionPuff_no3 and
                                    // then calls DestroyEntity_no3 on this entity.
                                    c.A0 = 1627u;
                                    c.RA = 0x801D3F04u;
                                    PlaySfxPositional_no3(c, m);
                                    c.RA = 0x801D3F0Cu;
                                    CreateExplosionPuff_no3(c, m);
                                    c.A0 = c.S2;
                                    c.RA = 0x801D3F14u;
                                    DestroyEntity_no3(c, m);
                                }
                            }
                        }
                        break;

                    case 0x801D3F14u:
                        // This case does nothing and continues to the epilogue.
                        break;

                    case 0x801D4C24u:
                        // This case and the next address their fields through S0 rather than S2.
                        // InitializeEntity_no3 gets the table at 0x80180000 + 2912, +140 is set to
                        // 697 and copied to +22, +36 is 169, +12 is -65536, and bytes +70 and +71
                        // are 5 and 17.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 2912u;
                        c.RA = 0x801D4C34u;
                        InitializeEntity_no3(c, m);
                        c.V0 = 697u;
                        mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.S0 + 140u);
                        c.V0 = 169u;
                        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = 0xFFFF0000u;
                        mem.WriteU32(c.S0 + 12u, c.V0);
                        c.V0 = 5u;
                        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 17u;
                        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        // Leaves by calling 0x801D56C0 and returning, so the epilogue at the end
                        // of the method is not reached on this path.
                        Dispatcher.Call(c, m, 0x801D56C0u);
                        return;

                    case 0x801D4C68u:
                        // The first call (+46 = 0) sets bytes +70 and +71 to 18 and 4 and marks
                        // +46. Every call then runs 0x801C4D94 with the table at 0x80180000 +
                        // 15040, moves, and probes (x, y - 24), passing 3 to SetStep_no3 when bit
                        // 8 of the result is clear.
                        c.V0 = mem.ReadU16(c.S0 + 46u);
                        if (c.V0 != 0u) {
                            c.V0 = 18u;
                        } else {
                            c.V0 = 18u;
                            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 46u);
                            c.V1 = 4u;
                            mem.WriteU8(c.S0 + 71u, (byte)c.V1);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                        }
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 15040u;
                        c.A1 = c.S0;
                        c.RA = 0x801D4CA0u;
                        Dispatcher.Call(c, m, 0x801C4D94u);
                        c.RA = 0x801D4CA8u;
                        MoveEntity_no3(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S0 + 6u);
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 - 24u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801D4CD0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 == 0u) {
                            c.A0 = 3u;
                            c.RA = 0x801D4CECu;
                            SetStep_no3(c, m);
                        }
                        Dispatcher.Call(c, m, 0x801D56C0u);
                        return;

                    default:
                        // Any other table address is called directly, and the method returns
                        // without the epilogue.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // The normal exit reloads RA and S0 to S4 from the frame and releases its 88 bytes.
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 88u;
            return;

            // Calls CheckMermanEnteringWater_no3 with 27 and hands its return value in V0 to
            // FlagIfInWater.
            void CheckWaterAndFlag() {
                c.A0 = 27u;
                c.RA = 0x801D3B6Cu;
                CheckMermanEnteringWater_no3(c, m);
                FlagIfInWater();
            }

            // Writes 1 to byte +161 when V0 is nonzero and never clears it; V0 ends as 1 either
            // way. A set byte sends the entity to step 7 at the start of the next update if its
            // step is below 7.
            void FlagIfInWater() {
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    mem.WriteU8(c.S2 + 161u, (byte)c.V0);
                }
            }
        }
    }
}
