/*
 * Three routines update entity records held in emulated memory. Arguments pass in the A0–A3
 * registers of a CpuContext and results come back in V0, and other routines are reached either
 * directly or through Dispatcher.Call with an address. Each routine that makes calls lowers SP,
 * saves RA and the S registers it uses into that stack area, and restores them before leaving.
 * EntityExplosion_no3 sets up a record on its first pass and afterwards advances it until a called
 * routine returns zero. EntityEquipItemDrop_no3 runs one stage chosen by the halfword at +44,
 * claims one of 32 slots in a shared halfword array, and fills a 52-byte record that BlinkItem_no3
 * later rewrites.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Takes the record address in A0 and treats the halfword at +44 as its state, where zero
        /// means not yet set up. Setup runs InitializeEntity_no3 with the table at 0x80180000 +
        /// 2756 and then splits the halfword at +48 into three fields. Every later pass adds the
        /// word at +12 to the word at +4 and asks the routine at 0x801C4D94 whether to keep the
        /// record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityExplosion_no3(CpuContext c, IMemory m) {
            // The direct cast requires the IMemory passed in to be a PSMemory; any other
            // implementation throws InvalidCastException here.
            PSMemory ps = (PSMemory)m;
            // Reserves 24 bytes, with S0 at +16 and RA at +20; both are read back from the same
            // slots at the end.
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            // S0 holds the record address for the whole routine, because A0 is reused for call
            // arguments.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2756u;
                // RA is loaded with the return address before each call, so the callee saves and
                // restores a consistent value, as this routine does with its own RA.
                c.RA = 0x801C6F28u;
                InitializeEntity_no3(c, m);
                // These writes come after InitializeEntity_no3, so +84 = 2 and the cleared +80 and
                // +82 replace whatever it left there.
                c.V0 = 2u;
                ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                ps.WriteU16(c.S0 + 80u, (ushort)0);
                ps.WriteU16(c.S0 + 82u, (ushort)0);
                // Bits 4–7 of +48 decide the byte at +24. When they are clear it gets 48.
                // Otherwise 33173 goes to +22 and +24 ends as 16, overwriting the 48 written
                // first. For +48 = 0x0213 the masked value is 0x10, so the second case runs.
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u) {
                    ps.WriteU8(c.S0 + 24u, (byte)(c.V1));
                } else {
                    ps.WriteU8(c.S0 + 24u, (byte)(c.V1));
                    c.V0 = 33173u;
                    ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    c.V0 = 16u;
                    ps.WriteU8(c.S0 + 24u, (byte)(c.V0));
                }
                // A nonzero high byte of +48 is shifted down and stored at +36; 0x0213 stores 2. A
                // zero high byte leaves +36 unchanged.
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                    c.V0 = c.V0 >> 8;
                } else {
                    c.V0 = c.V0 >> 8;
                    ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                }
                // Only the low nibble of +48 is kept, making it an index from 0 to 15; 0x0213
                // becomes 3. That index selects a 4-byte entry of the table at 0x80180000 + 9460
                // (index 3 reads offset 9472), and the entry is stored at +12 as the per-pass
                // increment.
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 15u;
                ps.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 9460u);
                ps.WriteU32(c.S0 + 12u, c.V0);
            } else {
                // On later passes the word at +12 is added to the word at +4, wrapping at 32 bits.
                c.V0 = ps.ReadU32(c.S0 + 4u);
                c.A0 = ps.ReadU32(c.S0 + 12u);
                c.V1 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.A0;
                // The same nibble index picks the A0 argument from a second word table at
                // 0x80180000 + 9632, and A1 is the record. A zero V0 from the routine at
                // 0x801C4D94 sends the record to DestroyEntity_no3; any nonzero result keeps it
                // for the next pass.
                c.V1 = c.V1 << 2;
                ps.WriteU32(c.S0 + 4u, c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.A0 = ps.ReadU32(c.At + 9632u);
                c.A1 = c.S0;
                c.RA = 0x801C6FD0u;
                Dispatcher.Call(c, m, 0x801C4D94u);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801C6FE0u;
                    DestroyEntity_no3(c, m);
                }
            }
            // RA and S0 are restored from the frame before SP is raised again, on both paths.
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Writes four points and their colour bytes into a 52-byte record at 0x80080000 + 28652
        /// plus 52 times the word at entity +100. The offset is built as V1·2 + V1 = 3V1, then ·4 =
        /// 12V1, + V1 = 13V1, ·4 = 52V1, so index 3 lands 156 bytes past the base. A0 is the
        /// entity, and bit 1 of A1 picks the value written to the colour bytes. The routine makes
        /// no calls, so it keeps no stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlinkItem_no3(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // The halfwords at entity +2 and +6 give the centre, and each point sits 7 units to
            // either side, forming a 14-unit square. The entries are 12 bytes apart: +8/+10 get
            // (x−7, y−7), +20/+22 get (x+7, y−7), +32/+34 get (x−7, y+7) and +44/+46 get (x+7,
            // y+7).
            c.A2 = ps.ReadU16(c.A0 + 2u);
            c.V1 = ps.ReadU32(c.A0 + 100u);
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            ps.WriteU16(c.T0 + 32u, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 8u, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 44u, (ushort)(c.A2));
            ps.WriteU16(c.T0 + 20u, (ushort)(c.A2));
            c.V0 = ps.ReadU16(c.A0 + 6u);
            // Only bit 1 of A1 matters: when set the value is 255, when clear it is 128. Both
            // branches store +34 first. A1 = 126 (binary 1111110) has the bit set and gives 255;
            // A1 = 125 gives 128.
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            ps.WriteU16(c.T0 + 22u, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 10u, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 46u, (ushort)(c.V0));
            if (c.A1 == 0u) {
                ps.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            } else {
                ps.WriteU16(c.T0 + 34u, (ushort)(c.V0));
                c.V0 = 255u;
                goto L0;
            }
            c.V0 = 128u;
            L0:
            ps.WriteU8(c.T0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 4u, (byte)(c.V0));
        }

        /// <summary>
        /// Runs one step of a staged routine for the entity in A0. The stage is the halfword at
        /// +44, and S2 holds the low 15 bits of +48. Stages below 6 go through a jump table. Any
        /// stage of 2 or more also reaches the shared tail, which counts down +124 and calls
        /// BlinkItem_no3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_no3(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // Builds a 96-byte frame with S0–S5 and RA saved at +64 to +88. The area from SP+16
            // receives results from the routine behind the pointer at 0x80040000 − 14404; words
            // are read at SP+16 and a halfword at SP+40.
            c.SP = c.SP - 96u;
            ps.WriteU32(c.SP + 64u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 88u, c.RA);
            ps.WriteU32(c.SP + 84u, c.S5);
            ps.WriteU32(c.SP + 80u, c.S4);
            ps.WriteU32(c.SP + 76u, c.S3);
            ps.WriteU32(c.SP + 72u, c.S2);
            ps.WriteU32(c.SP + 68u, c.S1);
            // S2 keeps +48 with bit 15 cleared, and bit 15 is tested on its own later. The value
            // +44 − 2 compared unsigned against 3 is true only for stages 2, 3 and 4, because
            // smaller stages wrap to large numbers. In those stages, a nonzero byte at +72 forces
            // stage 5 before dispatch.
            c.V1 = ps.ReadU16(c.S0 + 48u);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            c.V0 = (c.V0 < 3u) ? 1u : 0;
            if (c.V0 == 0u) {
                c.S2 = c.V1 & 32767u;
            } else {
                c.S2 = c.V1 & 32767u;
                c.V0 = ps.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                }
            }
            // Stages below 6 read a code address from the word table at 0x801B0000 + 30208, four
            // bytes per stage, and jump to the matching label. An address not listed is handed to
            // Dispatcher.Call and the routine returns at once.
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 < 6u) ? 1u : 0;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 30208u);
                switch (c.V0) {
                    case 0x801C7118u: goto L0;
                    case 0x801C7170u: goto L1;
                    case 0x801C7398u: goto L5;
                    case 0x801C747Cu: goto L7;
                    case 0x801C74E8u: goto L10;
                    case 0x801C7558u: goto L11;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                L0:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 13920u);
                if (c.V0 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 + 26244u;
                    ps.WriteU32(c.S0 + 40u, c.V0);
                    c.V0 = 3u;
                    ps.WriteU16(c.S0 + 48u, (ushort)0);
                    ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    c.RA = 0x801C7148u;
                    SetStep_no3(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801C7150u;
                    EntityPrizeDrop_no3(c, m);
                    goto L15;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2744u;
                c.RA = 0x801C7168u;
                InitializeEntity_no3(c, m);
                ps.WriteU16(c.S0 + 124u, (ushort)0);
                goto L14;
                L1:
                c.A2 = c.SP + 16u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 0x801C7190u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u) {
                    c.S1 = 0u;
                    goto L13;
                }
                // Searches the 32-entry halfword array at 0x801D0000 + 32216 for the first zero
                // entry. Shifting the index left 16 and arithmetically right 15 gives index·2 as a
                // byte offset, so index 5 reads offset 10. Interrupts.Poll runs once for each
                // entry examined.
                c.S1 = 0u;
                c.S5 = 0x801D0000u;
                c.S5 = c.S5 + 32216u;
                c.V0 = c.S1 << 16;
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.S5;
                    c.V0 = ps.ReadU16(c.V0);
                    if (c.V0 == 0u) {
                        c.V0 = c.S1 + 1u;
                        goto L2;
                    }
                    c.V0 = c.S1 + 1u;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 32) ? 1u : 0;
                    if (c.V0 == 0u) break;
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;
                // After the loop, S4 is the sign-extended index. A value of 32 means every entry
                // was nonzero, and the entity is destroyed without claiming a slot.
                L2:
                c.V0 = c.S1 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.S4 < 32) ? 1u : 0;
                if (c.V0 != 0u) {
                    // A nonzero signed value n at +148 sets bit (n−1) & 7 of byte (n−1) >> 3 in
                    // the byte array at 0x80040000 − 16484. For n = 10 that is byte 1, ORed with
                    // 2. Zero skips this step.
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 148u);
                    if (c.V0 == 0u) {
                        c.A0 = c.V0;
                    } else {
                        c.A0 = c.V0;
                        c.A0 = c.A0 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        c.V1 = ps.ReadU8(c.At - 16484u);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        ps.WriteU8(c.At - 16484u, (byte)(c.V1));
                    }
                    // The routine at pointer −14408 is called with A0 = 4 and A1 = 1. Its 16-bit
                    // result, sign-extended, goes to S3 and then to +100, the record index
                    // BlinkItem_no3 uses. A result of −1 (4294967295 after sign extension)
                    // destroys the entity instead.
                    c.A0 = 4u;
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 14408u);
                    c.A1 = 1u;
                    c.RA = 0x801C7250u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.S3 != c.V0) {
                        c.V1 = 8388608u;
                        goto L3;
                    }
                    c.V1 = 8388608u;
                }
                c.A0 = c.S0;
                c.RA = 0x801C726Cu;
                DestroyEntity_no3(c, m);
                goto L15;
                L3:
                c.V0 = ps.ReadU32(c.S0 + 52u);
                ps.WriteU32(c.S0 + 100u, c.S3);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 480u;
                ps.WriteU16(c.V0, (ushort)(c.V1));
                // Values of S2 below 169 index 52-byte entries through the pointer at −14288,
                // taking the halfwords at +44 and +46. From 169 upward, S2 − 169 indexes 32-byte
                // entries through the pointer at −14284, taking +24 and +26. For example, 170
                // becomes index 1, at offset 32.
                c.V1 = c.S2 & 65535u;
                c.V0 = (c.V1 < 169u) ? 1u : 0;
                if (c.V0 == 0u) {
                    ps.WriteU16(c.S0 + 140u, (ushort)(c.S1));
                } else {
                    ps.WriteU16(c.S0 + 140u, (ushort)(c.S1));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000u;
                    c.V1 = ps.ReadU32(c.V1 - 14288u);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = ps.ReadU16(c.V0 + 44u);
                    c.A1 = ps.ReadU16(c.V0 + 46u);
                    goto L4;
                }
                c.S2 = c.S2 - 169u;
                c.V0 = c.S2 & 65535u;
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 14284u);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = ps.ReadU16(c.V0 + 24u);
                c.A1 = ps.ReadU16(c.V0 + 26u);
                L4:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14292u);
                c.A2 = c.S4;
                c.RA = 0x801C7308u;
                Dispatcher.Call(c, m, c.V0);
                // A3 is the same 52-byte record address that BlinkItem_no3 computes, here taken
                // from S3. Bits 0–2 of the slot, times 16, give A1 = that | 1 and A0 = that | 15.
                // Bits 3–4, shifted left once, give A2 = that | 129 and V1 = that | 143. Slot 10
                // yields 33, 47, 145 and 159.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                c.A0 = c.V1 & 7u;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1u;
                c.A0 = c.A0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                c.V0 = 26u;
                // Also stores 26 at +26, slot + 464 at +14 (474 for slot 10), 128 at +38 and 6 at
                // +50. The entity's +124 is set to 128, which starts the tail's countdown, and the
                // stage advances through L8.
                ps.WriteU16(c.A3 + 26u, (ushort)(c.V0));
                c.V0 = c.S1 + 464u;
                ps.WriteU8(c.A3 + 49u, (byte)(c.V1));
                ps.WriteU8(c.A3 + 37u, (byte)(c.V1));
                c.V1 = 128u;
                ps.WriteU16(c.A3 + 14u, (ushort)(c.V0));
                c.V0 = 6u;
                ps.WriteU8(c.A3 + 36u, (byte)(c.A1));
                ps.WriteU8(c.A3 + 12u, (byte)(c.A1));
                ps.WriteU8(c.A3 + 48u, (byte)(c.A0));
                ps.WriteU8(c.A3 + 24u, (byte)(c.A0));
                ps.WriteU8(c.A3 + 25u, (byte)(c.A2));
                ps.WriteU8(c.A3 + 13u, (byte)(c.A2));
                ps.WriteU16(c.A3 + 38u, (ushort)(c.V1));
                ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 44u);
                ps.WriteU16(c.S0 + 124u, (ushort)(c.V1));
                goto L8;
                L5:
                c.V0 = ps.ReadU32(c.S0 + 12u);
                if ((int)c.V0 >= 0) {
                    c.A2 = c.SP + 16u;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 - 7u;
                    c.RA = 0x801C73C8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0u) {
                        ps.WriteU32(c.S0 + 12u, 0u);
                    }
                }
                c.RA = 0x801C73E8u;
                MoveEntity_no3(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 7u;
                c.RA = 0x801C740Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                // If the lower call reports a hit and +12 is positive, the code clears +8 and +12,
                // sets byte +128 to 240, adds the halfword at SP+40 to +6, advances the stage and
                // skips FallEntity_no3. Otherwise FallEntity_no3 runs. Both paths then call
                // 0x801C5BC0 with the table at 0x80180000 + 9448 and A1 = 2.
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 <= 0) {
                        c.V0 = 240u;
                    } else {
                        c.V0 = 240u;
                        ps.WriteU32(c.S0 + 8u, 0u);
                        ps.WriteU32(c.S0 + 12u, 0u);
                        c.A0 = ps.ReadU16(c.SP + 40u);
                        c.V1 = ps.ReadU16(c.S0 + 44u);
                        ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
                        c.V0 = ps.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        ps.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                        ps.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                        goto L6;
                    }
                }
                c.RA = 0x801C7464u;
                FallEntity_no3(c, m);
                L6:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 9448u;
                c.A1 = 2u;
                c.RA = 0x801C7474u;
                Dispatcher.Call(c, m, 0x801C5BC0u);
                goto L14;
                L7:
                c.A0 = 1u;
                c.RA = 0x801C7484u;
                PrizeDropFall2_no3(c, m);
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 32768u;
                if (c.V0 != 0u) {
                    c.V1 = 16u;
                    goto L9;
                }
                c.V1 = 16u;
                c.V0 = ps.ReadU8(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V1 = 80u;
                    goto L14;
                }
                c.V1 = 80u;
                c.V0 = ps.ReadU16(c.S0 + 44u);
                ps.WriteU8(c.S0 + 128u, (byte)(c.V1));
                L8:
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                goto L14;
                L9:
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 140u);
                c.V0 = c.V0 << 1;
                c.At = 0x801D0000u;
                c.At += c.V0;
                ps.WriteU16(c.At + 32216u, (ushort)(c.V1));
                goto L14;
                L10:
                c.A0 = 1u;
                c.RA = 0x801C74F0u;
                PrizeDropFall2_no3(c, m);
                c.V0 = ps.ReadU8(c.S0 + 128u);
                c.A0 = c.V0 + 255u;
                c.V0 = c.A0;
                ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u) goto L13;
                c.V1 = ps.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.V0 = c.A0 & 2u;
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                    goto L14;
                }
                c.V0 = 2u;
                ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                goto L14;
                L11:
                c.S1 = 0x80090000u;
                c.S1 = c.S1 + 29712u;
                c.V0 = ps.ReadU32(c.S1);
                if (c.V0 != 0u) {
                    c.A0 = 0x80090000u;
                    c.A0 = ps.ReadU32(c.A0 + 29716u);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 14412u);
                    c.RA = 0x801C758Cu;
                    Dispatcher.Call(c, m, c.V0);
                    ps.WriteU32(c.S1, 0u);
                }
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                c.A0 = 1660u;
                c.RA = 0x801C75A4u;
                Dispatcher.Call(c, m, c.V0);
                // Repeats the table lookup, with A0 as the table index and A1 marking which table
                // was used: 0 below 169, otherwise 2. S1 takes the first word of the chosen entry.
                // The routine at pointer −14260 receives A0 and A1, and BottomCornerText_no3 is
                // then called with S1 and A1 = 1.
                c.A0 = c.S2 & 65535u;
                c.V0 = (c.A0 < 169u) ? 1u : 0;
                if (c.V0 == 0u) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0u;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 0x80040000u;
                    c.V1 = ps.ReadU32(c.V1 - 14288u);
                    c.V0 = c.V0 << 2;
                    goto L12;
                }
                c.S2 = c.S2 - 169u;
                c.A0 = c.S2 & 65535u;
                c.A1 = 2u;
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 14284u);
                c.V0 = c.A0 << 5;
                L12:
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 14260u);
                c.S1 = ps.ReadU32(c.V0);
                c.RA = 0x801C7604u;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1u;
                c.RA = 0x801C7610u;
                BottomCornerText_no3(c, m);
                L13:
                c.A0 = c.S0;
                c.RA = 0x801C7618u;
                DestroyEntity_no3(c, m);
            }
            L14:
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = (c.V0 < 2u) ? 1u : 0;
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    ps.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                }
                c.A1 = ps.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 0x801C7658u;
                BlinkItem_no3(c, m);
            }
            L15:
            c.RA = ps.ReadU32(c.SP + 88u);
            c.S5 = ps.ReadU32(c.SP + 84u);
            c.S4 = ps.ReadU32(c.SP + 80u);
            c.S3 = ps.ReadU32(c.SP + 76u);
            c.S2 = ps.ReadU32(c.SP + 72u);
            c.S1 = ps.ReadU32(c.SP + 68u);
            c.S0 = ps.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
