/*
 * Three per-frame handlers each drive one entity whose pointer arrives in A0, and each keeps a
 * linked list of 52-byte records that it fills and animates. On a call where the entity's halfword
 * at +44 is zero, a handler runs RNO4_InitializeEntity with its own address in A0 and asks the
 * routine whose pointer is stored at 0x8003C7B8 for records. If that routine returns -1 the entity
 * is destroyed. Otherwise the first record lies at 0x80086FEC plus 52 times the returned index;
 * that address is kept at +124, the index at +100, and bit 0x800000 is set in the word at +52.
 * Later steps walk the list through each record's first word until a zero link, and the halfword
 * at +50 of each record holds its state: 8 marks a free record, while 2, 119 and 113 mark records
 * in use by the first, second and third handler. The first two handlers claim free records and age
 * them back to 8, while the third rebuilds its whole list on every call from a table of halfword
 * pairs.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Each call can start up to two records from the free ones and then advances every record
        /// in use. A record moves by 16.16 fixed-point sums with a velocity that changes each
        /// frame, and it goes back to free after 32 updates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7490(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Saves RA and S0–S6 in a 48-byte frame, since this routine uses all of them. S2 keeps
            // the entity pointer for the whole call, and the frame is restored at L_801C7750.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 44u, c.RA);
            a.WriteU32(c.SP + 40u, c.S6);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // A zero at +44 means the entity has not been set up yet, so the set-up branch runs
            // once before the per-call work below.
            c.V0 = a.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u) {
                c.S5 = 224u;
            } else {
                c.S5 = 224u;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xB30u;
                c.RA = 0x801C74D8u;
                RNO4_InitializeEntity(c, m);
                c.A0 = 1u;
                a.WriteU16(c.S2 + 84u, (ushort)0);
                // Reads the routine pointer stored at 0x8003C7B8 and calls it with A0 = 1 and A1 =
                // 64; its V0 result is used as a record index.
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 64u;
                c.RA = 0x801C74F4u;
                Dispatcher.Call(c, m, c.V0);
                // Keeps only the low 16 bits, sign-extended. A result of -1 destroys the entity
                // and jumps straight to the restore code, so nothing else touches it on that call.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;
                    c.RA = 0x801C7510u;
                    DestroyEntity_rno4(c, m);
                    goto L_801C7750;
                }
                // Shift-and-add gives 52 * index: 2i, 3i, 12i, 13i, 52i. Example: index 3 gives
                // 156, so S0 = 0x80086FEC + 156 = 0x80087088.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S2 + 100u, c.A0);
                a.WriteU32(c.S2 + 124u, c.S0);
                // Both branches store the flag word, so bit 0x800000 is set even when the list
                // head is zero.
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u) {
                    a.WriteU32(c.S2 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S2 + 52u, c.V0);
                    c.V1 = 108u;
                    c.V0 = 8u;
                    // Each record gets 108 at +38 and 8 at +50. The 8 is what the start-up passes
                    // below look for.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.S5 = 224u;
            }
            // S5 becomes 224 minus the signed halfword at 0x80073092, and S6 is the signed
            // halfword at entity +2. Both are bases for the coordinates of new records. The
            // counter at +128 goes up by one on every call.
            c.S1 = 0u;
            c.S4 = 128u;
            c.S3 = 2u;
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.S6 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 + 1u;
            c.S5 = c.S5 - c.V1;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            // The outer loop runs twice, with S1 = 0 and then 1. S0 is not reset between passes,
            // so after the first pass starts a record, the second pass resumes at that record, now
            // marked 2, and claims the next free one. One call starts at most two records, and
            // none if the list has no free record.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.S0 != 0u) {
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU16(c.S0 + 50u);
                        c.V0 = 8u;
                        if (c.V1 == c.V0) {
                            a.WriteU8(c.S0 + 5u, (byte)c.S4);
                            a.WriteU8(c.S0 + 6u, (byte)c.S4);
                            a.WriteU8(c.S0 + 4u, (byte)c.S4);
                            c.RA = 0x801C75C8u;
                            // Computes rand's signed remainder by 16 with truncation toward zero;
                            // a negative value is biased by 15 before the shift. Example: rand 37
                            // gives 37 >> 4 = 2, then 37 - 32 = 5. That value times 2, plus the
                            // pass number and S6, goes to +8.
                            SoTN_main.rand(c, m);
                            c.V1 = c.V0;
                            if ((int)c.V1 >= 0) {
                                c.V0 = (uint)((int)c.V0 >> 4);
                            } else {
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V0 = c.V1 + 15u;
                                c.V0 = (uint)((int)c.V0 >> 4);
                            }
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V1 - c.V0;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S1;
                            c.V0 = c.V0 + c.S6;
                            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.RA = 0x801C75F8u;
                            SoTN_main.rand(c, m);
                            // rand & 7 minus 4 lies in -4..3 and is added to S5 to give +10.
                            c.V0 = c.V0 & 7u;
                            c.V0 = c.V0 - 4u;
                            c.V0 = c.S5 + c.V0;
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            // The halfwords at +16 and +20 are cleared, so the words built from
                            // them start with a zero low half. The word at +28 starts at 0x40000
                            // and the word at +24 at 0.
                            c.V0 = 262144u;
                            a.WriteU16(c.S0 + 20u, (ushort)0);
                            a.WriteU16(c.S0 + 16u, (ushort)0);
                            a.WriteU8(c.S0 + 13u, (byte)c.S3);
                            a.WriteU8(c.S0 + 12u, (byte)c.S3);
                            a.WriteU32(c.S0 + 28u, c.V0);
                            a.WriteU32(c.S0 + 24u, 0u);
                            c.RA = 0x801C7628u;
                            SoTN_main.rand(c, m);
                            // +44 = 16384 - (rand & 0xFF0), a value from 12304 to 16384 in steps
                            // of 16. It is taken off +28 on each update.
                            c.V0 = c.V0 & 4080u;
                            c.V1 = 16384u;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU32(c.S0 + 44u, c.V1);
                            c.RA = 0x801C763Cu;
                            SoTN_main.rand(c, m);
                            // +40 = (rand & 0x1F00) - 3968, a value from -3968 to 3968 in steps of
                            // 256. It is taken off +24 on each update.
                            c.V0 = c.V0 & 7936u;
                            c.V0 = c.V0 - 3968u;
                            a.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = 32u;
                            // +14 = 32 is the update count left, and +50 = 2 marks the record in
                            // use. The break ends only the current pass.
                            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 50u, (ushort)c.S3);
                            break;
                        }
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            // Advances every record whose +50 is not 8, including any record started above during
            // this same call.
            c.S0 = a.ReadU32(c.S2 + 124u);
            if (c.S0 == 0u) {
                c.A3 = 8u;
            } else {
                c.A3 = 8u;
                c.T0 = 65535u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A3) {
                        c.V0 = a.ReadU16(c.S0 + 10u);
                        c.V1 = a.ReadU16(c.S0 + 8u);
                        c.A1 = a.ReadU16(c.S0 + 14u);
                        c.A2 = a.ReadU32(c.S0 + 28u);
                        c.A0 = a.ReadU32(c.S0 + 24u);
                        // Old +10 and +8 are copied into +22 and +18, which lie inside the words
                        // at +20 and +16. The word arithmetic below carries them, and the values
                        // read back from +18 and +22 become the new +8 and +10.
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 28u);
                        a.WriteU16(c.S0 + 18u, (ushort)c.V1);
                        c.V1 = a.ReadU32(c.S0 + 44u);
                        // Adding 0xFFFF decrements the 16-bit count at +14; the masked value
                        // decides below whether the record is finished.
                        c.A1 = c.A1 + c.T0;
                        a.WriteU16(c.S0 + 14u, (ushort)c.A1);
                        // The word at +28 shrinks by +44 and the word at +20 shrinks by the old
                        // +28. Example: with +44 = 0x4000, the amounts taken off +20 go 0x40000,
                        // 0x3C000 and so on; the 17th update takes off zero, and from then on +20
                        // grows.
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S0 + 28u, c.V0);
                        c.V0 = a.ReadU32(c.S0 + 20u);
                        c.V1 = a.ReadU32(c.S0 + 16u);
                        c.V0 = c.V0 - c.A2;
                        // The word at +16 grows by the old +24, and +24 then shrinks by +40. The
                        // horizontal step therefore drifts by a fixed amount each update.
                        c.V1 = c.V1 + c.A0;
                        a.WriteU32(c.S0 + 16u, c.V1);
                        c.A2 = a.ReadU16(c.S0 + 18u);
                        c.A1 = c.A1 & 65535u;
                        a.WriteU32(c.S0 + 20u, c.V0);
                        c.V0 = a.ReadU32(c.S0 + 24u);
                        c.V1 = a.ReadU32(c.S0 + 40u);
                        c.A0 = a.ReadU16(c.S0 + 22u);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S0 + 24u, c.V0);
                        a.WriteU16(c.S0 + 8u, (ushort)c.A2);
                        // When the count reaches zero, +50 goes back to 8 so a later pass can
                        // start the record again. This happens after 32 updates, the first of them
                        // in the call that started the record.
                        if (c.A1 != 0u) {
                            a.WriteU16(c.S0 + 10u, (ushort)c.A0);
                        } else {
                            a.WriteU16(c.S0 + 10u, (ushort)c.A0);
                            a.WriteU16(c.S0 + 50u, (ushort)c.A3);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // The destroy path joins here; the saved registers are restored and the 48-byte frame
            // is released.
            L_801C7750:
            c.RA = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

        /// <summary>
        /// Each call starts at most one free record at a spot taken from a nine-entry table, then
        /// ages every record in use. Aging raises two coordinates and dims two byte groups until
        /// the record goes back to free.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7750(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // Once set up, each call skips to L_801C7910.
            c.V0 = a.ReadU16(c.S1 + 44u);
            if (c.V0 != 0u) {
                goto L_801C7910;
            }
            // Set-up passes 0x80180AF4 to RNO4_InitializeEntity, then asks the routine at
            // 0x8003C7B8 for records with A0 = 4 and A1 = 32.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xAF4u;
            c.RA = 0x801C7788u;
            RNO4_InitializeEntity(c, m);
            c.A0 = 4u;
            a.WriteU16(c.S1 + 84u, (ushort)0);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 32u;
            c.RA = 0x801C77A4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A valid index continues at L_801C7868. A -1 destroys the entity and leaves through
            // L_801C7A40.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801C7868;
            }
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801C77C0u;
            DestroyEntity_rno4(c, m);
            goto L_801C7A40;
            // Reached only from the scan after L_801C7910, with S0 at the first free record, V1 =
            // 224 minus the signed halfword at 0x80073092, and S2 = the entity's signed halfword
            // at +2.
            L_801C79CC:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V1;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.RA = 0x801C77E0u;
            SoTN_main.rand(c, m);
            // A0 is read from the halfword table at 0x801814A8, indexed by the entity counter at
            // +128, whose value here is 0..8.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & 3u;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.A0 = a.ReadU16(c.At + 5288u);
            // Sets bytes 4–6 and 16–18 to 255, bytes 28–30 and 40–42 to 128, and byte 19 to 0. The
            // update loop then counts these down.
            c.V1 = 255u;
            a.WriteU8(c.S0 + 18u, (byte)c.V1);
            a.WriteU8(c.S0 + 17u, (byte)c.V1);
            a.WriteU8(c.S0 + 16u, (byte)c.V1);
            a.WriteU8(c.S0 + 6u, (byte)c.V1);
            a.WriteU8(c.S0 + 5u, (byte)c.V1);
            a.WriteU8(c.S0 + 4u, (byte)c.V1);
            c.V1 = 128u;
            a.WriteU8(c.S0 + 42u, (byte)c.V1);
            a.WriteU8(c.S0 + 41u, (byte)c.V1);
            a.WriteU8(c.S0 + 40u, (byte)c.V1);
            a.WriteU8(c.S0 + 30u, (byte)c.V1);
            a.WriteU8(c.S0 + 29u, (byte)c.V1);
            a.WriteU8(c.S0 + 28u, (byte)c.V1);
            a.WriteU8(c.S0 + 19u, (byte)0);
            // +8 and +32 = 4 * table entry + (rand & 3) + S2 - 25. Example: entry 10, rand & 3 = 2
            // and S2 = 100 give 40 + 2 + 75 = 117, so +20 and +44 become 135.
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.V0 = c.S2 - 25u;
            c.A0 = c.A0 + c.V0;
            a.WriteU16(c.S0 + 8u, (ushort)c.A0);
            c.V1 = a.ReadU16(c.S0 + 8u);
            c.V0 = 119u;
            // +50 = 119 marks the record in use. The jump to the update loop means only one record
            // starts per call.
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.A0);
            c.V1 = c.V1 + 18u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V1);
            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto L_801C7928;
            // Same 52 * index address calculation as the first handler; the list head and index
            // are stored in the same entity fields.
            L_801C7868:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u) {
                a.WriteU32(c.S1 + 52u, c.V0);
            } else {
                a.WriteU32(c.S1 + 52u, c.V0);
                // Gives each record fixed values in several halfwords and bytes, and 8 at +50 so
                // the scan below can claim it.
                c.T0 = 353u;
                c.A3 = 26u;
                c.A0 = 30u;
                c.V1 = 124u;
                c.V0 = 96u;
                c.A2 = 157u;
                c.A1 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 14u, (ushort)c.T0);
                    a.WriteU16(c.S0 + 26u, (ushort)c.A3);
                    a.WriteU8(c.S0 + 36u, (byte)0);
                    a.WriteU8(c.S0 + 12u, (byte)0);
                    a.WriteU8(c.S0 + 48u, (byte)c.A0);
                    a.WriteU8(c.S0 + 24u, (byte)c.A0);
                    a.WriteU8(c.S0 + 25u, (byte)c.V1);
                    a.WriteU8(c.S0 + 13u, (byte)c.V1);
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.A2);
                    a.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // The entity counter at +128 goes up by one each call. Values 1..8 are kept and 9
            // becomes 0, so the table index cycles through nine entries, starting from 0 after
            // each reset.
            L_801C7910:
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12434u);
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 224u;
            } else {
                c.V1 = 224u;
                a.WriteU16(c.S1 + 128u, (ushort)0);
            }
            if (c.S0 == 0u) {
                c.V1 = c.V1 - c.A0;
            } else {
                c.V1 = c.V1 - c.A0;
                c.A0 = 8u;
                // Jumps to L_801C79CC at the first record with +50 equal to 8. If no record is
                // free, nothing starts this call and control falls through to the update loop.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    if (c.V0 == c.A0) {
                        goto L_801C79CC;
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Ages every record whose +50 is not 8, including one started in this call.
            L_801C7928:
            c.S0 = a.ReadU32(c.S1 + 124u);
            if (c.S0 == 0u) {
                c.S1 = 8u;
            } else {
                c.S1 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.S1) {
                        // +34 goes up by one, and by one more unless the low two bits of rand are
                        // zero. +46 is then set equal to it.
                        c.V0 = a.ReadU16(c.S0 + 34u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                        c.RA = 0x801C7990u;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 34u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                        }
                        c.A0 = a.ReadU16(c.S0 + 34u);
                        c.V1 = a.ReadU8(c.S0 + 19u);
                        // Bytes 4–6 and 16–18 become the old byte 18 plus 240, cut to 8 bits,
                        // which is 16 less. Bytes 28–30 and 40–42 become the old byte 42 plus 248,
                        // which is 8 less. Byte 19 counts the updates.
                        c.V0 = a.ReadU8(c.S0 + 18u);
                        c.V1 = c.V1 + 1u;
                        a.WriteU8(c.S0 + 19u, (byte)c.V1);
                        c.V1 = a.ReadU8(c.S0 + 42u);
                        c.V0 = c.V0 + 240u;
                        a.WriteU8(c.S0 + 18u, (byte)c.V0);
                        a.WriteU8(c.S0 + 17u, (byte)c.V0);
                        a.WriteU8(c.S0 + 16u, (byte)c.V0);
                        a.WriteU8(c.S0 + 6u, (byte)c.V0);
                        a.WriteU8(c.S0 + 5u, (byte)c.V0);
                        a.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S0 + 4u);
                        a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                        c.V1 = c.V1 + 248u;
                        a.WriteU8(c.S0 + 42u, (byte)c.V1);
                        // The record is freed once byte 4 falls below 17. Starting at 255 it reads
                        // 255 - 16n, which is 31 after 14 updates and 15 after the 15th. By then
                        // the 128 bytes have dropped to 8.
                        c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                        a.WriteU8(c.S0 + 41u, (byte)c.V1);
                        a.WriteU8(c.S0 + 40u, (byte)c.V1);
                        a.WriteU8(c.S0 + 30u, (byte)c.V1);
                        a.WriteU8(c.S0 + 29u, (byte)c.V1);
                        if (c.V0 == 0u) {
                            a.WriteU8(c.S0 + 28u, (byte)c.V1);
                        } else {
                            a.WriteU8(c.S0 + 28u, (byte)c.V1);
                            a.WriteU16(c.S0 + 50u, (ushort)c.S1);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Both the destroy path and the normal path end here; the saved registers are restored
            // and the 32-byte frame is released.
            L_801C7A40:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Each call lays out the whole record list again as vertical columns of segments, one
        /// column per usable entry in the halfword-pair table at 0x801814BC. Any records left over
        /// at the end are marked free.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7A3C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // First call only: passes 0x80180B0C to RNO4_InitializeEntity, then asks for records
            // with A0 = 4 and A1 = 16. A -1 result destroys the entity and leaves through
            // L_801C7B94.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xB0Cu;
                c.RA = 0x801C7A6Cu;
                RNO4_InitializeEntity(c, m);
                c.A0 = 4u;
                a.WriteU16(c.S0 + 84u, (ushort)0);
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                c.RA = 0x801C7A88u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x801C7AA4u;
                    DestroyEntity_rno4(c, m);
                    goto L_801C7B94;
                }
                // The list head is kept in A1 here. The counter word at +132 is also cleared.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 132u, 0u);
                a.WriteU32(c.S0 + 100u, c.A0);
                a.WriteU32(c.S0 + 124u, c.A1);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    // Gives every record fixed values at +26, +38 and bytes 12, 24, 36 and 48, and
                    // 8 at +50.
                    c.A3 = 15u;
                    c.V1 = 130u;
                    c.V0 = 157u;
                    c.A2 = 192u;
                    c.A0 = 8u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.A1 + 26u, (ushort)c.A3);
                        a.WriteU8(c.A1 + 36u, (byte)c.V1);
                        a.WriteU8(c.A1 + 12u, (byte)c.V1);
                        a.WriteU8(c.A1 + 48u, (byte)c.V0);
                        a.WriteU8(c.A1 + 24u, (byte)c.V0);
                        a.WriteU16(c.A1 + 38u, (ushort)c.A2);
                        a.WriteU16(c.A1 + 50u, (ushort)c.A0);
                        c.A1 = a.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
            }
            c.T3 = 0x80180000u;
            c.T3 = c.T3 + 0x14BCu;
            // The counter at +132 steps 1..13, and 14 becomes 0. Every segment drawn below gets
            // 144 plus this counter at +14.
            c.V0 = a.ReadU32(c.S0 + 132u);
            c.A1 = a.ReadU32(c.S0 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = (uint)((int)c.V0 < 14 ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.S0 + 132u, 0u);
            }
            // T4 = the signed halfword at 0x8007308E times 5, divided by 4 with truncation toward
            // zero. Negative values get 3 added before the shift. Example: -7 gives -35, and (-35
            // + 3) >> 2 = -8, not the -9 a bare shift would give.
            c.T4 = 0x80070000u;
            c.T4 = (uint)(short)a.ReadU16(c.T4 + 12430u);
            c.V0 = c.T4 << 2;
            c.T4 = c.T4 + c.V0;
            if ((int)c.T4 >= 0) {
                c.V0 = c.T4;
            } else {
                c.V0 = c.T4;
                c.V0 = c.T4 + 3u;
            }
            // T2 is worked out the same way from the signed halfword at 0x80073092. It is then
            // reduced to its signed remainder by 32. Example: 45 gives 13, and -45 gives -13.
            c.T2 = 0x80070000u;
            c.T2 = (uint)(short)a.ReadU16(c.T2 + 12434u);
            c.T4 = (uint)((int)c.V0 >> 2);
            c.V0 = c.T2 << 2;
            c.T2 = c.T2 + c.V0;
            if ((int)c.T2 >= 0) {
                c.V0 = c.T2;
            } else {
                c.V0 = c.T2;
                c.V0 = c.T2 + 3u;
            }
            c.T2 = (uint)((int)c.V0 >> 2);
            if ((int)c.T2 >= 0) {
                c.V0 = c.T2;
            } else {
                c.V0 = c.T2;
                c.V0 = c.T2 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 << 5;
            c.V1 = a.ReadU32(c.S0 + 132u);
            c.T2 = c.T2 - c.V0;
            if (c.A1 == 0u) {
                c.T5 = c.V1 + 0x90u;
            } else {
                c.T5 = c.V1 + 0x90u;
                c.S0 = 99u;
                c.T7 = 113u;
                c.T6 = 232u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // V1 is the first halfword of an entry minus T4. Below -27, no column is drawn
                    // and the pointer moves on by only one halfword. At 256 or more, the table
                    // walk stops.
                    c.V1 = (uint)(short)a.ReadU16(c.T3);
                    c.V1 = c.V1 - c.T4;
                    c.V0 = (uint)((int)c.V1 < -27 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.T3 = c.T3 + 2u;
                    } else {
                        c.T3 = c.T3 + 2u;
                        c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        // The second halfword plus T2 gives A0. The first segment is 96 - A0 tall,
                        // its top is at 0, and the byte pair value starts at 99 - A0.
                        c.V0 = (uint)(short)a.ReadU16(c.T3);
                        c.T3 = c.T3 + 2u;
                        c.A3 = 0u;
                        c.A0 = c.T2 + c.V0;
                        c.V0 = 96u;
                        if (c.A1 == 0u) {
                            c.A2 = c.V0 - c.A0;
                            goto L_801C7B94;
                        }
                        c.A2 = c.V0 - c.A0;
                        // Every segment in this column gets T1 = V1 at +8 and +32, and T0 = V1 +
                        // 27 at +20 and +44.
                        c.T1 = c.V1;
                        c.T0 = c.V1 + 27u;
                        c.V0 = c.S0 - c.A0;
                        // Each record takes one segment: top at +10 and +22, bottom at +34 and
                        // +46, V0 in bytes 13 and 25, V0 minus the height in bytes 37 and 49, and
                        // 113 at +50.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = c.V0 - c.A2;
                            c.A0 = c.A3;
                            c.A3 = c.A3 + c.A2;
                            a.WriteU8(c.A1 + 25u, (byte)c.V0);
                            a.WriteU8(c.A1 + 13u, (byte)c.V0);
                            c.V0 = c.A3;
                            a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                            a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.A3 < 232 ? 1 : 0);
                            a.WriteU16(c.A1 + 14u, (ushort)c.T5);
                            a.WriteU8(c.A1 + 49u, (byte)c.V1);
                            a.WriteU8(c.A1 + 37u, (byte)c.V1);
                            a.WriteU16(c.A1 + 32u, (ushort)c.T1);
                            a.WriteU16(c.A1 + 8u, (ushort)c.T1);
                            a.WriteU16(c.A1 + 44u, (ushort)c.T0);
                            a.WriteU16(c.A1 + 20u, (ushort)c.T0);
                            a.WriteU16(c.A1 + 22u, (ushort)c.A0);
                            a.WriteU16(c.A1 + 10u, (ushort)c.A0);
                            a.WriteU16(c.A1 + 50u, (ushort)c.T7);
                            c.A1 = a.ReadU32(c.A1);
                            if (c.V0 == 0u) {
                                // After the first segment, each segment is 96 tall with top byte
                                // 99, until the bottom reaches 137. The last segment is 232 minus
                                // the bottom, so the column ends at 232. Example: A0 = 15 gives
                                // segments 0–81, 81–177 and 177–232.
                                c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                                goto L_801C7B04;
                            }
                            c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                            c.A0 = 0u;
                            if (c.V0 != 0u) {
                                c.A2 = 96u;
                            } else {
                                c.A2 = 96u;
                                c.A2 = c.T6 - c.A3;
                            }
                            // Running out of records ends both the column and the table walk.
                            if (c.A1 == 0u) {
                                break;
                            }
                            c.V0 = c.S0 - c.A0;
                        }
                        c.V0 = c.S0 - c.A0;
                    }
                    L_801C7B04: ;
                } while (c.A1 != 0u);
                // Records not used by any column get 8 at +50.
                if (c.A1 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = a.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
            }
            // Restores S0 and RA and releases the 24-byte frame. The destroy path and the
            // empty-list path both arrive here.
            L_801C7B94:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
