/*
 * Runs one update of an entity whose address arrives in A0, as a state machine keyed by the
 * halfword step counter at offset 44, with CpuContext fields as registers and PSMemory for every
 * entity, record and global access. Steps below 10 fetch a handler address from a memory table and
 * jump to the matching label, and addresses the switch does not list go to Dispatcher.Call.
 * Handlers in the first group reserve a chain of linked records whose index is kept at +100. They
 * move the entity, turn and scale the halfwords at +124 and +128, and advance the step. Most of
 * their paths then reach a shared block that may make a dispatcher call and rebuilds seven records
 * by dividing by a depth term. A second group of handlers, addressed through S3, builds and
 * animates a twenty-record chain and leaves through func_80170224, func_80170524 or a dispatcher
 * call.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// A0 carries the entity address on entry. The prologue saves RA and S0–S6 in a 48-byte
        /// frame, and the first group's exit at L_801BE98C restores them so the caller sees them
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashBible(CpuContext c, IMemory m)
        {
            PSMemory dm = (PSMemory)m;
            // Reserves 48 bytes of stack. The saved registers sit at offsets 16 through 44 and are
            // read back from the same slots at L_801BE98C before SP is raised again.
            c.SP -= 48U;
            dm.WriteU32(c.SP + 24U, c.S2);
            // In the first group of handlers S2 holds the entity address. The step at +44, the
            // record index at +100 and the counters at +124, +126, +128, +130 and +132 are all
            // offsets from it.
            c.S2 = c.A0;
            dm.WriteU32(c.SP + 44U, c.RA);
            dm.WriteU32(c.SP + 40U, c.S6);
            dm.WriteU32(c.SP + 36U, c.S5);
            dm.WriteU32(c.SP + 32U, c.S4);
            dm.WriteU32(c.SP + 28U, c.S3);
            dm.WriteU32(c.SP + 20U, c.S1);
            dm.WriteU32(c.SP + 16U, c.S0);
            // The step is read as an unsigned halfword, so only values 0 to 9 pass the table
            // lookup. A step of 10 or more skips the switch and goes straight to the shared update
            // at L_801BE8DC.
            c.V1 = dm.ReadU16(c.S2 + 44U);
            c.V0 = c.V1 < 10U ? 1U : 0U;
            if (c.V0 == 0U)
            {
                // For step 10 and above no handler runs. Control leaves this branch and falls to
                // L_801BE8DC, which only rebuilds records from the current fields.
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Table entries are four bytes wide, so step 3 reads the word 12 bytes past the
                // table start, found at the fixed base plus 27528.
                c.V0 = c.V1 << 2;
                c.At = 2148859904U;
                c.At += c.V0;
                c.V0 = dm.ReadU32(c.At + 27528U);

                // The loaded word is compared against the handler addresses this method implements
                // itself, and a match jumps to that handler's label.
                switch (c.V0)
                {
                    case 2148985400U:
                        goto L_801BBEB8;
                    case 2148985824U:
                        goto L_801BC4BC;
                    case 2148985896U:
                        goto L_801BC56C;
                    case 2148986000U:
                        goto L_801BC74C;
                    case 2148986148U:
                        goto L_801BCA3C;
                    case 2148986184U:
                        goto L_801BCB70;
                    case 2148986256U:
                        goto L_801BCD5C;
                    case 2148986308U:
                        goto L_801BD280;
                    case 2148986380U:
                        goto L_801BDCDC;
                    case 2148986456U:
                        goto L_801BE024;
                    case 2148988732U:
                        goto L_801BE3F0;
                    case 2148989524U:
                        goto L_801BE6C4;
                    case 2148989720U:
                        goto L_801BE7A4;
                    case 2148989952U:
                        goto L_801BE898;
                    case 2148990120U:
                        goto L_801BEB78;
                }

                // Any other table entry is called through the dispatcher as the handler for this
                // step. The method then returns directly, without running the register-restore
                // block.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Initial handler. It calls the function whose pointer is stored in a fixed global
            // word, passing 4 and 7. Exactly seven linked records are then filled below.
            L_801BBEB8:
                c.A0 = 4U;
                c.V0 = 2147745792U;
                // The callee address comes from memory, so Dispatcher.Call resolves it at run
                // time. RA is set to the address the call returns to.
                c.V0 = dm.ReadU32(c.V0 - 14408U);
                c.A1 = 7U;
                c.RA = 2148985424U;
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result are kept, sign-extended, so a returned 65535
                // counts as -1 just like a real -1.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295U;
                if (c.V0 != c.V1)
                {
                    dm.WriteU32(c.S2 + 100U, c.V0);
                }
                else
                {
                    // Failure path. The -1 is still stored at +100, the entity is destroyed, and
                    // the global halfword at the fixed address is set to 1. The method then leaves
                    // through the restore block without touching any record.
                    dm.WriteU32(c.S2 + 100U, c.V0);
                    c.A0 = c.S2;
                    c.RA = 2148985452U;
                    DestroyEntity_ric(c, m);
                    c.V0 = 1U;
                    c.At = 2147942400U;
                    dm.WriteU16(c.At + 12142U, (ushort)c.V0);
                    goto L_801BE98C;
                }

                // On success a fixed word goes to +52, and the 32-bit words at +0 and +4 are
                // copied from two adjacent globals. +12 starts at 4294705152, which is -262144 as
                // a signed value.
                c.V0 = 75628544U;
                dm.WriteU32(c.S2 + 52U, c.V0);
                c.V0 = 2147942400U;
                c.V0 = dm.ReadU32(c.V0 + 13272U);
                c.A0 = dm.ReadU16(c.S2 + 20U);
                dm.WriteU32(c.S2, c.V0);
                c.V1 = 2147942400U;
                c.V1 = dm.ReadU32(c.V1 + 13276U);
                c.V0 = 4294705152U;
                dm.WriteU32(c.S2 + 12U, c.V0);
                // The halfword at +20 selects mirrored motion. Zero gives +136 = -98304, +8 =
                // -786432 and +126 = 512. Nonzero gives +136 = 98304, +8 = 786432 and +126 = -512,
                // stored as 65024.
                if (c.A0 == 0U)
                {
                    dm.WriteU32(c.S2 + 4U, c.V1);
                }
                else
                {
                    dm.WriteU32(c.S2 + 4U, c.V1);
                    c.V0 = 65536U;
                    c.V0 = c.V0 | 32768U;
                    c.V1 = 786432U;
                    dm.WriteU32(c.S2 + 136U, c.V0);
                    c.V0 = 4294966784U;
                    goto L_801BBFC0;
                }

                c.V0 = 4294836224U;
                c.V0 = c.V0 | 32768U;
                c.V1 = 4294180864U;
                dm.WriteU32(c.S2 + 136U, c.V0);
                c.V0 = 512U;
            L_801BBFC0:
                dm.WriteU32(c.S2 + 8U, c.V1);
                dm.WriteU16(c.S2 + 126U, (ushort)c.V0);
                // T2, T1, A2, A1, A0, T0 and A3 hold the values copied into every follower record
                // by the loop below. S3 counts the follower passes.
                c.S3 = 0U;
                c.T2 = 28U;
                c.T1 = 430U;
                c.A2 = 32U;
                c.A1 = 48U;
                c.A0 = 16U;
                c.T0 = 193U;
                // Record address = 2148007936 + 28652 + index * 52. The shifts and adds form
                // ((index*3)*4 + index)*4. For example index 3 gives (9*4 + 3)*4 = 156 = 3*52, so
                // consecutive indices are 52 bytes apart.
                c.V1 = dm.ReadU32(c.S2 + 100U);
                c.A3 = 8U;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = 30U;
                // The indexed record gets its own values at +14, +26, +38 and in the byte pairs.
                // +50 becomes 8, the same value the followers receive through A3.
                dm.WriteU16(c.S1 + 26U, (ushort)c.V0);
                c.V0 = 383U;
                dm.WriteU16(c.S1 + 14U, (ushort)c.V0);
                c.V0 = 152U;
                dm.WriteU8(c.S1 + 36U, (byte)c.V0);
                dm.WriteU8(c.S1 + 12U, (byte)c.V0);
                c.V0 = 216U;
                dm.WriteU8(c.S1 + 25U, (byte)c.V0);
                dm.WriteU8(c.S1 + 13U, (byte)c.V0);
                c.V0 = 168U;
                dm.WriteU8(c.S1 + 48U, (byte)c.V0);
                dm.WriteU8(c.S1 + 24U, (byte)c.V0);
                c.V0 = 240U;
                dm.WriteU8(c.S1 + 49U, (byte)c.V0);
                dm.WriteU8(c.S1 + 37U, (byte)c.V0);
                c.V0 = 194U;
                dm.WriteU16(c.S1 + 38U, (ushort)c.V0);
                c.V0 = 8U;
                dm.WriteU16(c.S1 + 50U, (ushort)c.V0);
                // The word at offset 0 of each record links to the next record, and S1 now walks
                // that chain.
                c.S1 = dm.ReadU32(c.S1);
                c.S3 = c.S3 + 1;
                // The limit test is computed before the writes, so S3 runs 1 to 6 and the pass
                // with S3 = 6 still fills a record before breaking. That gives six followers,
                // seven records in all.
                while (true)
                {
                    // Each pass lets the runtime service pending interrupts before the record is
                    // written.
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                    dm.WriteU16(c.S1 + 26U, (ushort)c.T2);
                    dm.WriteU16(c.S1 + 14U, (ushort)c.T1);
                    dm.WriteU8(c.S1 + 36U, (byte)c.A2);
                    dm.WriteU8(c.S1 + 12U, (byte)c.A2);
                    dm.WriteU8(c.S1 + 48U, (byte)c.A1);
                    dm.WriteU8(c.S1 + 24U, (byte)c.A1);
                    dm.WriteU8(c.S1 + 25U, (byte)0U);
                    dm.WriteU8(c.S1 + 13U, (byte)0U);
                    dm.WriteU8(c.S1 + 49U, (byte)c.A0);
                    dm.WriteU8(c.S1 + 37U, (byte)c.A0);
                    dm.WriteU16(c.S1 + 38U, (ushort)c.T0);
                    dm.WriteU16(c.S1 + 50U, (ushort)c.A3);
                    c.S1 = dm.ReadU32(c.S1);
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 1;
                }

                // S3 ends at 7 here, but it is set to 0 again before its next use.
                c.S3 = c.S3 + 1;
                c.V0 = 64U;
                // +132 starts at 64, and the L_801BCA3C handler lowers it by 4 per call, reaching
                // 0 after 16 calls. Its low byte is copied into twelve bytes of the first record
                // by the shared block.
                dm.WriteU16(c.S2 + 132U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S2 + 44U);
                c.V1 = 96U;
                c.At = 2148990976U;
                // The global word starts at 96 and is passed as the second argument of the shared
                // block's dispatcher call.
                dm.WriteU32(c.At + 22700U, c.V1);
                c.V0 = c.V0 + 1U;
                // The incremented step is stored at L_801BE94C, which then continues into the
                // shared update.
                goto L_801BE94C;
            // Clears bit 3 at +50 of the first record using mask 65527, then advances the step. It
            // then falls straight into the motion code below, so the new step also moves the
            // entity on this call.
            L_801BC4BC:
                c.V1 = dm.ReadU32(c.S2 + 100U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = dm.ReadU16(c.S1 + 50U);
                c.V0 = c.V0 & 65527U;
                dm.WriteU16(c.S1 + 50U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S2 + 44U);
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
            // Motion: +0 += +8 and +4 += +12, then +8 -= +136 and +12 gains 4294934528, which is
            // -32768 with wraparound. With +8 = 786432 and +136 = 98304, the horizontal term
            // reaches 0 after eight calls, matching the eight-call counter at +130.
            L_801BC56C:
                c.V0 = dm.ReadU32(c.S2 + 0U);
                c.V1 = dm.ReadU32(c.S2 + 8U);
                c.A0 = dm.ReadU32(c.S2 + 12U);
                c.A1 = dm.ReadU32(c.S2 + 136U);
                c.V0 = c.V0 + c.V1;
                dm.WriteU32(c.S2 + 0U, c.V0);
                c.V0 = dm.ReadU32(c.S2 + 4U);
                c.V1 = dm.ReadU32(c.S2 + 8U);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - c.A1;
                dm.WriteU32(c.S2 + 8U, c.V1);
                c.V1 = dm.ReadU32(c.S2 + 12U);
                c.A0 = 4294934528U;
                dm.WriteU32(c.S2 + 4U, c.V0);
                c.V0 = dm.ReadU16(c.S2 + 130U);
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 130U, (ushort)c.V0);
                // The counter at +130 is tested as a signed 16-bit value. Results 1 to 7 keep the
                // step, and the eighth call resets the counter to 0 and advances the step through
                // L_801BE930.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    dm.WriteU32(c.S2 + 12U, c.V1);
                    goto L_801BE8DC;
                }

                dm.WriteU32(c.S2 + 12U, c.V1);
                c.V0 = dm.ReadU16(c.S2 + 44U);
                dm.WriteU16(c.S2 + 130U, (ushort)0U);
                goto L_801BE930;
            // Waits six calls on +130. Then it sets +14 of the first record to 415, ORs 53 into
            // that record's +50, and clears bit 3 at +50 of the six records that follow.
            L_801BC74C:
                c.V0 = dm.ReadU16(c.S2 + 130U);
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    c.S3 = 0U;
                    goto L_801BE8DC;
                }

                c.S3 = 0U;
                c.V1 = dm.ReadU32(c.S2 + 100U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = dm.ReadU16(c.S1 + 50U);
                c.V1 = 415U;
                dm.WriteU16(c.S1 + 14U, (ushort)c.V1);
                c.V0 = c.V0 | 53U;
                dm.WriteU16(c.S1 + 50U, (ushort)c.V0);
                c.S1 = dm.ReadU32(c.S1);
            // S3 is incremented before the limit test, so the loop runs for S3 = 1 to 6 and clears
            // exactly six follower records.
            L_801BC7C0:
                Interrupts.Poll(c, m);
                c.V0 = dm.ReadU16(c.S1 + 50U);
                c.S3 = c.S3 + 1;
                c.V0 = c.V0 & 65527U;
                dm.WriteU16(c.S1 + 50U, (ushort)c.V0);
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                c.S1 = dm.ReadU32(c.S1);
                if (c.V0 != 0U) goto L_801BC7C0;
                c.V0 = dm.ReadU16(c.S2 + 44U);
                dm.WriteU16(c.S2 + 130U, (ushort)0U);
                goto L_801BE930;
            // Lowers +132 by 4 per call. Only the low 16 bits are tested after the shift, and the
            // step advances once they reach zero or go negative.
            L_801BCA3C:
                c.V0 = dm.ReadU16(c.S2 + 132U);
                c.V0 = c.V0 - 4U;
                dm.WriteU16(c.S2 + 132U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 > 0)
                {
                    goto L_801BE8DC;
                }

                goto L_801BE924;
            // Sets bit 3 at +50 of the first record, advances the step, and falls into the turning
            // code below on the same call.
            L_801BCB70:
                c.V1 = dm.ReadU32(c.S2 + 100U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = dm.ReadU16(c.S1 + 50U);
                c.V0 = c.V0 | 8U;
                dm.WriteU16(c.S1 + 50U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S2 + 44U);
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
            // +124 gains 128 per call and wraps with mask 4095, so it cycles through 32 values.
            // +128 grows by 4 per call, and the step advances once its signed value reaches 48 or
            // more.
            L_801BCD5C:
                c.V1 = dm.ReadU16(c.S2 + 124U);
                c.V0 = dm.ReadU16(c.S2 + 128U);
                c.V1 = c.V1 + 128U;
                c.V1 = c.V1 & 4095U;
                c.V0 = c.V0 + 4U;
                dm.WriteU16(c.S2 + 128U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                    goto L_801BE8DC;
                }

                dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                goto L_801BE924;
            // Keeps turning +124 while +130 counts up. On the 30th call it creates an entity
            // factory from this entity with A1 = 60 and A2 = 0, resets +130, and advances the
            // step.
            L_801BD280:
                c.V1 = dm.ReadU16(c.S2 + 124U);
                c.V0 = dm.ReadU16(c.S2 + 130U);
                c.V1 = c.V1 + 128U;
                c.V1 = c.V1 & 4095U;
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 30 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                    goto L_801BE8DC;
                }

                dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                c.A0 = c.S2;
                c.A1 = 60U;
                c.A2 = 0U;
                c.RA = 2148986368U;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = dm.ReadU16(c.S2 + 44U);
                dm.WriteU16(c.S2 + 130U, (ushort)0U);
                goto L_801BE930;
            // Turns +124 the same way for 96 calls on +130. It then sets the same global halfword
            // the failure path sets and advances the step; +130 is not reset here.
            L_801BDCDC:
                c.V1 = dm.ReadU16(c.S2 + 124U);
                c.V0 = dm.ReadU16(c.S2 + 130U);
                c.V1 = c.V1 + 128U;
                c.V1 = c.V1 & 4095U;
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S2 + 130U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                    goto L_801BE8DC;
                }

                dm.WriteU16(c.S2 + 124U, (ushort)c.V1);
                c.V0 = 1U;
                c.At = 2147942400U;
                dm.WriteU16(c.At + 12142U, (ushort)c.V0);
            // Three entry points share the step increment. L_801BE924 reloads the step, L_801BE930
            // adds one to a step already in V0, and L_801BE94C only stores it. All three continue
            // to the shared update.
            L_801BE924:
                c.V0 = dm.ReadU16(c.S2 + 44U);
            L_801BE930:
                c.V0 = c.V0 + 1U;
            L_801BE94C:
                dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
                goto L_801BE8DC;
            // Keeps turning +124 while +128 shrinks by 2 per call. Once the signed 16-bit result
            // is zero or below, the entity is destroyed and the method returns through the restore
            // block, skipping the record rebuild.
            L_801BE024:
                c.V0 = dm.ReadU16(c.S2 + 124U);
                c.V1 = dm.ReadU16(c.S2 + 128U);
                c.V0 = c.V0 + 128U;
                c.V0 = c.V0 & 4095U;
                c.V1 = c.V1 - 2U;
                dm.WriteU16(c.S2 + 128U, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if ((int)c.V1 > 0)
                {
                    dm.WriteU16(c.S2 + 124U, (ushort)c.V0);
                }
                else
                {
                    dm.WriteU16(c.S2 + 124U, (ushort)c.V0);
                    c.A0 = c.S2;
                    c.RA = 2148986500U;
                    DestroyEntity_ric(c, m);
                    goto L_801BE98C;
                }
            }
        // Shared update. The signed halfword at +124 is compared with 256, 1280, 2304 and 3328,
        // which are 256 plus a multiple of 1024. With 128-step turning each value is hit once per
        // 32 calls, and only a match leads to the dispatcher call below.
        L_801BE8DC:
            c.V1 = (uint)(short)dm.ReadU16(c.S2 + 124U);
            c.V0 = 256U;

            do
            {
                if (c.V1 == c.V0)
                {
                    c.V0 = 1280U;
                    goto L_801BE96C;
                }

                c.V0 = 1280U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 2304U;
                    goto L_801BE96C;
                }

                c.V0 = 2304U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3328U;
                    goto L_801BE96C;
                }

                c.V0 = 3328U;
                if (c.V1 != c.V0)
                {
                    c.S3 = 0U;
                    goto L_801BEA40;
                }

                c.S3 = 0U;
            } while (false);

        // Only steps 0 to 8 make the call. Step 9 and above go straight to the record rebuild.
        L_801BE96C:
            c.V0 = dm.ReadU16(c.S2 + 44U);
            c.V0 = (uint)(c.V0 < 9U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.S3 = 0U;
                goto L_801BEA40;
            }

            c.S3 = 0U;
            // Calls the function whose pointer sits at a second fixed global. It passes A0 = 1573,
            // A1 = the global word that started at 96, and A2 = 0.
            c.A0 = 1573U;
            c.A1 = 2148990976U;
            c.A1 = dm.ReadU32(c.A1 + 22700U);
            c.V0 = 2147745792U;
            c.V0 = dm.ReadU32(c.V0 - 14248U);
            c.A2 = 0U;
            c.RA = 2148986600U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = dm.ReadU16(c.S2 + 44U);
            // From step 5 on, the global word drops by 4 after each such call, and the check below
            // clamps any negative value to 0. From 96 it reaches 0 after 24 calls.
            c.V0 = (uint)(c.V0 < 5U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = 2148990976U;
                c.V0 = dm.ReadU32(c.V0 + 22700U);
                c.V0 = c.V0 - 4U;
                c.At = 2148990976U;
                dm.WriteU32(c.At + 22700U, c.V0);
            }

            c.V0 = 2148990976U;
            c.V0 = dm.ReadU32(c.V0 + 22700U);
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0U;
                goto L_801BEA40;
            }

            c.S3 = 0U;
            c.At = 2148990976U;
            dm.WriteU32(c.At + 22700U, 0U);
        // Rebuilds the first record as a 16 by 24 box centred on the halfwords at +2 and +6.
        // Corner pairs 8/10 and 20/22 get y - 12, pairs 32/34 and 44/46 get y + 12, and x spans
        // ±8.
        L_801BEA40:
            c.V1 = dm.ReadU32(c.S2 + 100U);
            c.A0 = dm.ReadU16(c.S2 + 2U);
            c.A1 = dm.ReadU16(c.S2 + 6U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S1 = c.V0 + c.V1;
            c.V0 = c.A0 - 8U;
            c.V1 = c.A0 + 8U;
            c.A0 = c.A1 - 12U;
            c.A1 = c.A1 + 12U;
            dm.WriteU16(c.S1 + 32U, (ushort)c.V0);
            dm.WriteU16(c.S1 + 8U, (ushort)c.V0);
            dm.WriteU16(c.S1 + 44U, (ushort)c.V1);
            dm.WriteU16(c.S1 + 20U, (ushort)c.V1);
            dm.WriteU16(c.S1 + 22U, (ushort)c.A0);
            dm.WriteU16(c.S1 + 10U, (ushort)c.A0);
            dm.WriteU16(c.S1 + 46U, (ushort)c.A1);
            dm.WriteU16(c.S1 + 34U, (ushort)c.A1);
            // The low byte of +132 is copied into three bytes at each corner (4–6, 16–18, 28–30,
            // 40–42), so changing +132 changes all twelve together.
            c.V0 = dm.ReadU8(c.S2 + 132U);
            dm.WriteU8(c.S1 + 42U, (byte)c.V0);
            dm.WriteU8(c.S1 + 41U, (byte)c.V0);
            dm.WriteU8(c.S1 + 40U, (byte)c.V0);
            dm.WriteU8(c.S1 + 30U, (byte)c.V0);
            dm.WriteU8(c.S1 + 29U, (byte)c.V0);
            dm.WriteU8(c.S1 + 28U, (byte)c.V0);
            dm.WriteU8(c.S1 + 18U, (byte)c.V0);
            dm.WriteU8(c.S1 + 17U, (byte)c.V0);
            dm.WriteU8(c.S1 + 16U, (byte)c.V0);
            dm.WriteU8(c.S1 + 6U, (byte)c.V0);
            dm.WriteU8(c.S1 + 5U, (byte)c.V0);
            dm.WriteU8(c.S1 + 4U, (byte)c.V0);
            // The signed +126 is passed once to rsin and once to rcos. The results stay in S6 and
            // S5 for every follower in the loop.
            c.A0 = (uint)(short)dm.ReadU16(c.S2 + 126U);
            c.S1 = dm.ReadU32(c.S1);
            c.S4 = 0U;
            c.RA = 2148986836U;
            SoTN_main.rsin(c, m);
            c.A0 = (uint)(short)dm.ReadU16(c.S2 + 126U);
            c.S6 = c.V0;
            c.RA = 2148986848U;
            SoTN_main.rcos(c, m);
            c.S5 = c.V0;
            // Places six follower records. Each adds its own halfword from a fixed table to +124,
            // scales rsin and rcos of that sum by +128 with a 12-bit shift, mixes the cosine term
            // with S6 and S5, and divides by a depth term.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = 2148859904U;
                c.V0 = c.V0 + 24304U;
                // The table holds halfwords, so S3 is doubled to form the byte offset. Entries 0
                // to 5 are used because S3 is incremented only later in the pass.
                c.S0 = c.S3 << 1;
                c.S0 = c.S0 + c.V0;
                c.V0 = (uint)(short)dm.ReadU16(c.S2 + 124U);
                c.A0 = (uint)(short)dm.ReadU16(c.S0);
                c.A0 = c.V0 + c.A0;
                c.RA = 2148986884U;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)dm.ReadU16(c.S2 + 128U);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(prod);
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = (uint)(short)dm.ReadU16(c.S0);
                c.V0 = (uint)(short)dm.ReadU16(c.S2 + 124U);
                c.A0 = c.V0 + c.A0;
                c.S0 = c.LO;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2148986924U;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)dm.ReadU16(c.S2 + 128U);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(prod);
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                {
                    long prod = (long)(int)c.S6 * (long)(int)c.V0;
                    c.LO = (uint)(prod);
                    c.HI = (uint)(prod >> 32);
                }
                c.V1 = c.LO;
                {
                    long prod = (long)(int)c.S5 * (long)(int)c.V0;
                    c.LO = (uint)(prod);
                    c.HI = (uint)(prod >> 32);
                }
                // Let w be the scaled cosine term. Horizontal offset = (((S6*w) >> 12) << 9) / d
                // and vertical offset = (S0 << 9) / d, with d = ((S5*w) >> 12) + 512. For example
                // w = 0 gives d = 512, a horizontal offset of 0 and a vertical offset equal to S0.
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.V1 << 9;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.V0 + 512U;
                // The divide keeps the register convention of quotient in LO and remainder in HI,
                // and skips both when the divisor is zero. Bios.Break is raised for a zero divisor
                // and for 2147483648 divided by -1.
                if (c.V0 != 0)
                {
                    if (c.V1 == 0x80000000U && c.V0 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000U;
                        c.HI = 0U;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                if (c.V0 == 0)
                {
                    Bios.Break(c, m);
                }
                // At is used as scratch for the -1 test and holds 2147483648 afterwards on both
                // branches.
                c.At = 4294967295U;
                if (c.V0 != c.At)
                {
                    c.At = 2147483648U;
                }
                else
                {
                    c.At = 2147483648U;
                    if (c.V1 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                c.S0 = c.S0 << 9;
                if (c.V0 != 0)
                {
                    if (c.S0 == 0x80000000U && c.V0 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000U;
                        c.HI = 0U;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.S0 / (int)c.V0);
                        c.HI = (uint)((int)c.S0 % (int)c.V0);
                    }
                }
                if (c.V0 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295U;
                if (c.V0 != c.At)
                {
                    c.At = 2147483648U;
                }
                else
                {
                    c.At = 2147483648U;
                    if (c.S0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.S0 = c.LO;
                // The follower half-size is 4096 / d, so d = 512 gives 8 and a larger d gives a
                // smaller box. The same zero and overflow checks apply.
                c.A0 = 4096U;
                if (c.V0 != 0)
                {
                    if (c.A0 == 0x80000000U && c.V0 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000U;
                        c.HI = 0U;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.A0 / (int)c.V0);
                        c.HI = (uint)((int)c.A0 % (int)c.V0);
                    }
                }
                if (c.V0 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295U;
                if (c.V0 != c.At)
                {
                    c.At = 2147483648U;
                }
                else
                {
                    c.At = 2147483648U;
                    if (c.A0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.A0 = c.LO;
                c.S3 = c.S3 + 1;
                // Centre = (+2 + horizontal offset, +6 + vertical offset). It is also stored as a
                // halfword pair in a global array at 22676 and 22678 past a fixed base, with S4
                // stepping 4 bytes per follower.
                c.A1 = dm.ReadU16(c.S2 + 2U);
                c.V0 = dm.ReadU16(c.S2 + 6U);
                c.A1 = c.A1 + c.V1;
                c.V1 = c.A1 - c.A0;
                c.A2 = c.A1 + c.A0;
                c.V0 = c.V0 + c.S0;
                c.A3 = c.V0 - c.A0;
                c.A0 = c.V0 + c.A0;
                c.At = 2148990976U;
                c.At = c.At + c.S4;
                dm.WriteU16(c.At + 22676U, (ushort)c.A1);
                c.At = 2148990976U;
                c.At = c.At + c.S4;
                dm.WriteU16(c.At + 22678U, (ushort)c.V0);
                // Same test-before-write pattern as the setup loop: passes with S3 = 1 to 6 all
                // write their record, and the sixth pass then breaks.
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                dm.WriteU16(c.S1 + 32U, (ushort)c.V1);
                dm.WriteU16(c.S1 + 8U, (ushort)c.V1);
                dm.WriteU16(c.S1 + 44U, (ushort)c.A2);
                dm.WriteU16(c.S1 + 20U, (ushort)c.A2);
                dm.WriteU16(c.S1 + 22U, (ushort)c.A3);
                dm.WriteU16(c.S1 + 10U, (ushort)c.A3);
                dm.WriteU16(c.S1 + 46U, (ushort)c.A0);
                dm.WriteU16(c.S1 + 34U, (ushort)c.A0);
                c.S1 = dm.ReadU32(c.S1);
                if (c.V0 == 0U)
                {
                    break;
                }
                c.S4 = c.S4 + 4;
            }

            c.S4 = c.S4 + 4;
        // Common exit for the first group. It restores RA and S0–S6 from the slots written at
        // entry and releases the 48-byte frame.
        L_801BE98C:
            c.RA = dm.ReadU32(c.SP + 44U);
            c.S6 = dm.ReadU32(c.SP + 40U);
            c.S5 = dm.ReadU32(c.SP + 36U);
            c.S4 = dm.ReadU32(c.SP + 32U);
            c.S3 = dm.ReadU32(c.SP + 28U);
            c.S2 = dm.ReadU32(c.SP + 24U);
            c.S1 = dm.ReadU32(c.SP + 20U);
            c.S0 = dm.ReadU32(c.SP + 16U);
            c.SP += 48U;
            return;
        // Second handler group, which reads and writes entity fields through S3. It requests a
        // chain through the same pointer as the first group, with arguments 4 and 20, and 20
        // records are filled below.
        L_801BE3F0:
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = dm.ReadU32(c.V0 - 14408U);
            c.A1 = 20U;
            c.RA = 2148988756U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295U;
            // A -1, after the 16-bit sign extension, is stored at +100 and control leaves through
            // L_801BEB98, which destroys the entity.
            if (c.V0 == c.V1)
            {
                dm.WriteU32(c.S3 + 100U, c.V0);
                goto L_801BEB98;
            }

            dm.WriteU32(c.S3 + 100U, c.V0);
            // A fixed word goes to +52. S2 then becomes the indexed record, and it and the next
            // three records get fixed halfwords at +14, +26, +38 and +50 and fixed byte pairs,
            // written one record at a time.
            c.V0 = 209715200U;
            c.T2 = 194U;
            c.T1 = 26U;
            c.T0 = 415U;
            c.A2 = 192U;
            c.A1 = 255U;
            c.A0 = 128U;
            c.S4 = 0U;
            c.T3 = 1151U;
            c.V1 = dm.ReadU32(c.S3 + 100U);
            c.A3 = 11U;
            dm.WriteU32(c.S3 + 52U, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S2 = c.V0 + c.V1;
            c.V0 = 55U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.V0 = 63U;
            dm.WriteU8(c.S2 + 48U, (byte)c.V0);
            dm.WriteU8(c.S2 + 24U, (byte)c.V0);
            c.V0 = 64U;
            dm.WriteU16(c.S2 + 38U, (ushort)c.T2);
            dm.WriteU16(c.S2 + 26U, (ushort)c.T1);
            dm.WriteU16(c.S2 + 14U, (ushort)c.T0);
            dm.WriteU8(c.S2 + 36U, (byte)0U);
            dm.WriteU8(c.S2 + 12U, (byte)0U);
            dm.WriteU8(c.S2 + 25U, (byte)c.A2);
            dm.WriteU8(c.S2 + 13U, (byte)c.A2);
            dm.WriteU8(c.S2 + 49U, (byte)c.A1);
            dm.WriteU8(c.S2 + 37U, (byte)c.A1);
            dm.WriteU8(c.S2 + 41U, (byte)c.V0);
            dm.WriteU8(c.S2 + 29U, (byte)c.V0);
            dm.WriteU8(c.S2 + 17U, (byte)c.V0);
            dm.WriteU8(c.S2 + 40U, (byte)c.V0);
            dm.WriteU8(c.S2 + 28U, (byte)c.V0);
            dm.WriteU8(c.S2 + 16U, (byte)c.V0);
            dm.WriteU8(c.S2 + 4U, (byte)c.V0);
            dm.WriteU8(c.S2 + 42U, (byte)c.A0);
            dm.WriteU8(c.S2 + 30U, (byte)c.A0);
            dm.WriteU8(c.S2 + 18U, (byte)c.A0);
            dm.WriteU8(c.S2 + 6U, (byte)c.A0);
            c.S2 = dm.ReadU32(c.S2);
            c.V1 = 63U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V1);
            c.V1 = 127U;
            dm.WriteU16(c.S2 + 38U, (ushort)c.T2);
            dm.WriteU16(c.S2 + 26U, (ushort)c.T1);
            dm.WriteU16(c.S2 + 14U, (ushort)c.T0);
            dm.WriteU8(c.S2 + 36U, (byte)c.V0);
            dm.WriteU8(c.S2 + 12U, (byte)c.V0);
            dm.WriteU8(c.S2 + 48U, (byte)c.V1);
            dm.WriteU8(c.S2 + 24U, (byte)c.V1);
            dm.WriteU8(c.S2 + 25U, (byte)c.A2);
            dm.WriteU8(c.S2 + 13U, (byte)c.A2);
            c.A2 = 53U;
            dm.WriteU8(c.S2 + 42U, (byte)c.A0);
            dm.WriteU8(c.S2 + 30U, (byte)c.A0);
            dm.WriteU8(c.S2 + 18U, (byte)c.A0);
            dm.WriteU8(c.S2 + 6U, (byte)c.A0);
            c.A0 = 203U;
            c.V1 = 245U;
            dm.WriteU8(c.S2 + 49U, (byte)c.A1);
            dm.WriteU8(c.S2 + 37U, (byte)c.A1);
            dm.WriteU8(c.S2 + 41U, (byte)c.V0);
            dm.WriteU8(c.S2 + 29U, (byte)c.V0);
            dm.WriteU8(c.S2 + 17U, (byte)c.V0);
            dm.WriteU8(c.S2 + 40U, (byte)c.V0);
            dm.WriteU8(c.S2 + 28U, (byte)c.V0);
            dm.WriteU8(c.S2 + 16U, (byte)c.V0);
            dm.WriteU8(c.S2 + 4U, (byte)c.V0);
            c.S2 = dm.ReadU32(c.S2);
            c.V0 = 207U;
            dm.WriteU16(c.S2 + 38U, (ushort)c.T2);
            dm.WriteU16(c.S2 + 50U, (ushort)c.T3);
            dm.WriteU16(c.S2 + 26U, (ushort)c.T1);
            dm.WriteU16(c.S2 + 14U, (ushort)c.T0);
            dm.WriteU8(c.S2 + 36U, (byte)c.A3);
            dm.WriteU8(c.S2 + 12U, (byte)c.A3);
            dm.WriteU8(c.S2 + 48U, (byte)c.A2);
            dm.WriteU8(c.S2 + 24U, (byte)c.A2);
            dm.WriteU8(c.S2 + 25U, (byte)c.A0);
            dm.WriteU8(c.S2 + 13U, (byte)c.A0);
            dm.WriteU8(c.S2 + 49U, (byte)c.V1);
            dm.WriteU8(c.S2 + 37U, (byte)c.V1);
            dm.WriteU8(c.S2 + 41U, (byte)c.V0);
            dm.WriteU8(c.S2 + 29U, (byte)c.V0);
            dm.WriteU8(c.S2 + 17U, (byte)c.V0);
            dm.WriteU8(c.S2 + 40U, (byte)c.V0);
            dm.WriteU8(c.S2 + 28U, (byte)c.V0);
            dm.WriteU8(c.S2 + 16U, (byte)c.V0);
            dm.WriteU8(c.S2 + 4U, (byte)c.V0);
            dm.WriteU8(c.S2 + 42U, (byte)c.A1);
            dm.WriteU8(c.S2 + 30U, (byte)c.A1);
            dm.WriteU8(c.S2 + 18U, (byte)c.A1);
            dm.WriteU8(c.S2 + 6U, (byte)c.A1);
            c.S2 = dm.ReadU32(c.S2);
            c.S1 = 192U;
            // T4 is read from the fourth record's link before that record is written, so +136 ends
            // up holding the address of the fifth record, where the loop below starts.
            c.T4 = dm.ReadU32(c.S2 + 0U);
            c.S0 = 128U;
            dm.WriteU16(c.S2 + 38U, (ushort)c.T2);
            dm.WriteU16(c.S2 + 50U, (ushort)c.T3);
            dm.WriteU16(c.S2 + 26U, (ushort)c.T1);
            dm.WriteU16(c.S2 + 14U, (ushort)c.T0);
            dm.WriteU8(c.S2 + 36U, (byte)c.A3);
            dm.WriteU8(c.S2 + 12U, (byte)c.A3);
            dm.WriteU8(c.S2 + 48U, (byte)c.A2);
            dm.WriteU8(c.S2 + 24U, (byte)c.A2);
            dm.WriteU8(c.S2 + 25U, (byte)c.A0);
            dm.WriteU8(c.S2 + 13U, (byte)c.A0);
            dm.WriteU8(c.S2 + 49U, (byte)c.V1);
            dm.WriteU8(c.S2 + 37U, (byte)c.V1);
            dm.WriteU8(c.S2 + 41U, (byte)c.V0);
            dm.WriteU8(c.S2 + 29U, (byte)c.V0);
            dm.WriteU8(c.S2 + 17U, (byte)c.V0);
            dm.WriteU8(c.S2 + 40U, (byte)c.V0);
            dm.WriteU8(c.S2 + 28U, (byte)c.V0);
            dm.WriteU8(c.S2 + 16U, (byte)c.V0);
            dm.WriteU8(c.S2 + 4U, (byte)c.V0);
            dm.WriteU8(c.S2 + 42U, (byte)c.A1);
            dm.WriteU8(c.S2 + 30U, (byte)c.A1);
            dm.WriteU8(c.S2 + 18U, (byte)c.A1);
            dm.WriteU8(c.S2 + 6U, (byte)c.A1);
            dm.WriteU32(c.S3 + 136U, c.T4);
        // Fills sixteen more records as S4 runs 1 to 16, following the link before writing, so
        // records 5 to 20 are written. +38 takes a global halfword plus 3.
        L_801BEBF4:
            Interrupts.Poll(c, m);
            c.S4 = c.S4 + 1;
            c.V0 = 2147942400U;
            c.V0 = dm.ReadU16(c.V0 + 13308U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = c.V0 + 3U;
            dm.WriteU16(c.S2 + 38U, (ushort)c.V0);
            c.V0 = 63U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.V0 = 26U;
            dm.WriteU16(c.S2 + 26U, (ushort)c.V0);
            c.V0 = 404U;
            dm.WriteU16(c.S2 + 14U, (ushort)c.V0);
            c.RA = 2148989340U;
            // The result of rand is reduced modulo 5. Multiplying by 1717986919 and taking HI >> 1
            // minus the sign bit gives the quotient q by 5, and V0 - 5*q is the remainder.
            SoTN_main.rand(c, m);
            c.V1 = 1717960704U;
            c.V1 = c.V1 | 26215U;
            {
                long prod = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = 208U;
            dm.WriteU8(c.S2 + 49U, (byte)c.V1);
            dm.WriteU8(c.S2 + 37U, (byte)c.V1);
            c.V1 = (uint)((int)c.V0 >> 31);
            dm.WriteU8(c.S2 + 25U, (byte)c.S1);
            dm.WriteU8(c.S2 + 13U, (byte)c.S1);
            dm.WriteU8(c.S2 + 42U, (byte)c.S0);
            dm.WriteU8(c.S2 + 30U, (byte)c.S0);
            dm.WriteU8(c.S2 + 18U, (byte)c.S0);
            dm.WriteU8(c.S2 + 6U, (byte)c.S0);
            dm.WriteU8(c.S2 + 41U, (byte)c.S0);
            dm.WriteU8(c.S2 + 29U, (byte)c.S0);
            dm.WriteU8(c.S2 + 17U, (byte)c.S0);
            dm.WriteU8(c.S2 + 40U, (byte)c.S0);
            dm.WriteU8(c.S2 + 28U, (byte)c.S0);
            dm.WriteU8(c.S2 + 16U, (byte)c.S0);
            dm.WriteU8(c.S2 + 4U, (byte)c.S0);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - c.V1;
            // For a non-negative rand value the remainder r is 0 to 4. +48/+24 get r*16 - 96 and
            // +36/+12 get r*16 - 112, cut to bytes. r = 4 gives 224 and 208, and r = 0 gives 160
            // and 144.
            c.V0 = c.V0 << 4;
            c.V1 = c.V0 - 112U;
            c.V0 = c.V0 - 96U;
            dm.WriteU8(c.S2 + 48U, (byte)c.V0);
            dm.WriteU8(c.S2 + 24U, (byte)c.V0);
            c.V0 = (uint)((int)c.S4 < 16 ? 1 : 0);
            dm.WriteU8(c.S2 + 36U, (byte)c.V1);
            if (c.V0 != 0)
            {
                dm.WriteU8(c.S2 + 12U, (byte)c.V1);
                goto L_801BEBF4;
            }

            // After the chain is built, +124 is set to 4, and +126, +128, +130, +140 and +142 are
            // cleared. The step then advances and the records are laid out at L_801BEAA8.
            dm.WriteU8(c.S2 + 12U, (byte)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 44U);
            c.V0 = 4U;
            dm.WriteU16(c.S3 + 124U, (ushort)c.V0);
            dm.WriteU16(c.S3 + 130U, (ushort)0U);
            dm.WriteU16(c.S3 + 128U, (ushort)0U);
            dm.WriteU16(c.S3 + 126U, (ushort)0U);
            dm.WriteU16(c.S3 + 142U, (ushort)0U);
            dm.WriteU16(c.S3 + 140U, (ushort)0U);
            c.V1 = c.V1 + 1U;
            dm.WriteU16(c.S3 + 44U, (ushort)c.V1);
            goto L_801BEAA8;
        // Grows +124 by one per call until it reaches 16, which takes 12 calls from the 4 set
        // above. It then sets +126 to 4, clears bit 3 at +50 of three records, sets +128 to 16 and
        // +130 to 0, makes a dispatcher call with A0 = 1556 through a third fixed pointer, and
        // advances the step.
        L_801BE6C4:
            c.V0 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 + 1U;
            dm.WriteU16(c.S3 + 124U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = 4U;
                goto L_801BEAA8;
            }

            c.V0 = 4U;
            c.V1 = dm.ReadU32(c.S3 + 100U);
            dm.WriteU16(c.S3 + 126U, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // This reads the link word stored in the indexed entry, so S2 starts at the second
            // record rather than at the entry itself as in the other handlers.
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            c.S2 = dm.ReadU32(c.At + 28652U);
            c.V0 = dm.ReadU16(c.S2 + 50U);
            c.V0 = c.V0 & 65527U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = dm.ReadU16(c.S2 + 50U);
            c.V0 = c.V0 & 65527U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = dm.ReadU16(c.S2 + 50U);
            c.V0 = c.V0 & 65527U;
            dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.V0 = 16U;
            dm.WriteU16(c.S3 + 128U, (ushort)c.V0);
            dm.WriteU16(c.S3 + 130U, (ushort)0U);
            c.V0 = 2147745792U;
            c.V0 = dm.ReadU32(c.V0 - 14372U);
            c.A0 = 1556U;
            c.RA = 2148989700U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = dm.ReadU16(c.S3 + 44U);
            c.V0 = c.V0 + 1U;
            dm.WriteU16(c.S3 + 44U, (ushort)c.V0);
            goto L_801BEAA8;
        // Counts +124 down by one per call. When it reaches zero or below, it sets bit 3 at +50 of
        // the first two records and sets +132 to 255 and +142 to 1. It then stores values chosen
        // by +20 and a copy of the position before advancing the step.
        L_801BE7A4:
            c.V0 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 - 1U;
            dm.WriteU16(c.S3 + 124U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 > 0)
            {
                c.A0 = 3584U;
            }
            else
            {
                c.A0 = 3584U;
                c.V1 = dm.ReadU32(c.S3 + 100U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S2 = c.V0 + c.V1;
                c.V0 = dm.ReadU16(c.S2 + 50U);
                c.V0 = c.V0 | 8U;
                dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
                c.S2 = dm.ReadU32(c.S2 + 0U);
                c.V0 = dm.ReadU16(c.S2 + 50U);
                c.V0 = c.V0 | 8U;
                dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
                // +20 selects the pair stored at +134 and +148: zero gives 3584 and 256, nonzero
                // gives 2560 and 1792. +144 and +146 keep copies of the halfwords at +2 and +6.
                c.V1 = dm.ReadU16(c.S3 + 20U);
                c.V0 = 255U;
                dm.WriteU16(c.S3 + 132U, (ushort)c.V0);
                c.V0 = 1U;
                if (c.V1 == 0)
                {
                    dm.WriteU16(c.S3 + 142U, (ushort)c.V0);
                }
                else
                {
                    dm.WriteU16(c.S3 + 142U, (ushort)c.V0);
                    c.A0 = 2560U;
                }
                c.V0 = dm.ReadU16(c.S3 + 20U);
                c.V1 = 256U;
                if (c.V0 == 0)
                {
                    dm.WriteU16(c.S3 + 134U, (ushort)c.A0);
                }
                else
                {
                    dm.WriteU16(c.S3 + 134U, (ushort)c.A0);
                    c.V1 = 1792U;
                }
                c.V0 = dm.ReadU16(c.S3 + 2U);
                dm.WriteU16(c.S3 + 148U, (ushort)c.V1);
                c.V1 = dm.ReadU16(c.S3 + 44U);
                c.A0 = dm.ReadU16(c.S3 + 6U);
                c.V1 = c.V1 + 1U;
                dm.WriteU16(c.S3 + 144U, (ushort)c.V0);
                dm.WriteU16(c.S3 + 146U, (ushort)c.A0);
                dm.WriteU16(c.S3 + 44U, (ushort)c.V1);
            }
            // Runs on every call of this handler, whether or not the step advanced: +126 and +128
            // grow by 2, and +130 turns by 128 with the 4095 wrap.
            c.V0 = dm.ReadU16(c.S3 + 126U);
            c.V1 = dm.ReadU16(c.S3 + 130U);
            c.V0 = c.V0 + 2U;
            c.V1 = c.V1 + 128U;
            dm.WriteU16(c.S3 + 126U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 128U);
            c.V1 = c.V1 & 4095U;
            dm.WriteU16(c.S3 + 130U, (ushort)c.V1);
            c.V0 = c.V0 + 2U;
            dm.WriteU16(c.S3 + 128U, (ushort)c.V0);
            goto L_801BEAA8;
        // Lowers +132 by 16 per call. Once the signed 16-bit result drops below 128, it sets bit 3
        // at +50 of the second and third records and advances the step. From 255 that happens on
        // the eighth call, since 255 - 128 = 127.
        L_801BE898:
            c.V0 = dm.ReadU16(c.S3 + 132U);
            c.V0 = c.V0 - 16U;
            dm.WriteU16(c.S3 + 132U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V1 = dm.ReadU32(c.S3 + 100U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936U;
                c.At = c.At + c.V0;
                c.S2 = dm.ReadU32(c.At + 28652U);
                c.S2 = dm.ReadU32(c.S2 + 0U);
                c.V0 = dm.ReadU16(c.S2 + 50U);
                c.V0 = c.V0 | 8U;
                dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
                c.S2 = dm.ReadU32(c.S2 + 0U);
                c.V0 = dm.ReadU16(c.S2 + 50U);
                c.V0 = c.V0 | 8U;
                dm.WriteU16(c.S2 + 50U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S3 + 44U);
                c.V0 = c.V0 + 1U;
                dm.WriteU16(c.S3 + 44U, (ushort)c.V0);
            }
            // +130 keeps turning by 128 on each call regardless of the step change above.
            c.V0 = dm.ReadU16(c.S3 + 130U);
            c.V0 = c.V0 + 128U;
            c.V0 = c.V0 & 4095U;
            dm.WriteU16(c.S3 + 130U, (ushort)c.V0);
            goto L_801BEAA8;
        // Waits while the signed halfword +142 is nonzero. Once it reads zero, the entity is torn
        // down through L_801BEB98.
        L_801BEB78:
            c.V0 = (uint)(short)dm.ReadU16(c.S3 + 142U);
            if (c.V0 != 0U)
            {
                goto L_801BEAA8;
            }

        // Destroys the entity held in S3, then runs func_80170524 and returns right after it
        // instead of passing through L_801BE98C.
        L_801BEB98:
            c.A0 = c.S3;
            c.RA = 2148990144U;
            DestroyEntity_ric(c, m);
            func_80170524(c, m);
            return;
        // Layout for the second group. It recomputes the indexed record address and branches on
        // the step: 1 goes to L_801BE9F4, 2 to the block below, and 3 to L_801BEB20. Any other
        // step goes straight to func_80170224.
        L_801BEAA8:
            c.V1 = dm.ReadU32(c.S3 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S2 = c.V0 + c.V1;
            c.V1 = dm.ReadU16(c.S3 + 44U);
            c.V0 = 2U;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 == 0U)
                {
                    c.V0 = 1U;
                }
                else
                {
                    c.V0 = 1U;
                    if (c.V1 == c.V0)
                    {
                        goto L_801BE9F4;
                    }
                    func_80170224(c, m);
                    return;
                }
                c.V0 = 3U;
                if (c.V1 == c.V0)
                {
                    goto L_801BEB20;
                }
                func_80170224(c, m);
                return;
            // Step 1 lays out only the first record, as a square of half-size +124 around (+2,
            // +6).
            L_801BE9F4:
                c.V0 = dm.ReadU16(c.S3 + 2U);
                c.V1 = dm.ReadU16(c.S3 + 124U);
                c.V0 = c.V0 - c.V1;
                dm.WriteU16(c.S2 + 32U, (ushort)c.V0);
                dm.WriteU16(c.S2 + 8U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S3 + 2U);
                c.V1 = dm.ReadU16(c.S3 + 124U);
                c.V0 = c.V0 + c.V1;
                dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
                dm.WriteU16(c.S2 + 20U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S3 + 6U);
                c.V1 = dm.ReadU16(c.S3 + 124U);
                c.V0 = c.V0 - c.V1;
                dm.WriteU16(c.S2 + 22U, (ushort)c.V0);
                dm.WriteU16(c.S2 + 10U, (ushort)c.V0);
                c.V0 = dm.ReadU16(c.S3 + 6U);
                c.V1 = dm.ReadU16(c.S3 + 124U);
                c.V0 = c.V0 + c.V1;
                dm.WriteU16(c.S2 + 46U, (ushort)c.V0);
                dm.WriteU16(c.S2 + 34U, (ushort)c.V0);
                func_80170224(c, m);
                return;
            }

            // Step 2 gives the first record half-size +124 and the second half-size +126, both
            // centred on (+2, +6).
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.V1 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 - c.V1;
            dm.WriteU16(c.S2 + 32U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 8U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.V1 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 + c.V1;
            dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 20U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.V1 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 - c.V1;
            dm.WriteU16(c.S2 + 22U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 10U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.V1 = dm.ReadU16(c.S3 + 124U);
            c.V0 = c.V0 + c.V1;
            dm.WriteU16(c.S2 + 46U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 34U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.V1 = dm.ReadU16(c.S3 + 126U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = c.V0 - c.V1;
            dm.WriteU16(c.S2 + 32U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 8U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.V1 = dm.ReadU16(c.S3 + 126U);
            c.V0 = c.V0 + c.V1;
            dm.WriteU16(c.S2 + 44U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 20U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.V1 = dm.ReadU16(c.S3 + 126U);
            c.V0 = c.V0 - c.V1;
            dm.WriteU16(c.S2 + 22U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 10U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.V1 = dm.ReadU16(c.S3 + 126U);
            c.V0 = c.V0 + c.V1;
            dm.WriteU16(c.S2 + 46U, (ushort)c.V0);
            dm.WriteU16(c.S2 + 34U, (ushort)c.V0);
            // The third and fourth records become rotated shapes. With s = rsin(+130), c =
            // rcos(+130) and r = +128, T0 = c*r and T3 = s*r, while T1 and T2 are c and s times
            // r/8. Each corner is the centre plus a sum or difference of these terms shifted right
            // by 12.
            c.A0 = (uint)(short)dm.ReadU16(c.S3 + 130U);
            c.RA = 2148990560U;
            SoTN_main.rsin(c, m);
            c.A0 = (uint)(short)dm.ReadU16(c.S3 + 130U);
            c.S0 = c.V0;
            c.RA = 2148990572U;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)dm.ReadU16(c.S3 + 128U);
            c.T2 = c.V0;
            {
                long prod = (long)(int)c.T2 * (long)(int)c.V1;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T0 = c.LO;
            {
                long prod = (long)(int)c.S0 * (long)(int)c.V1;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T3 = c.LO;
            // Adding 7 before the arithmetic shift makes r/8 round toward zero for negative r. For
            // example r = -9 gives (-9 + 7) >> 3 = -1 instead of -2.
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 7U;
            }

            c.V0 = (uint)((int)c.V0 >> 3);
            {
                long prod = (long)(int)c.T2 * (long)(int)c.V0;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T1 = c.LO;
            c.A3 = 0U - c.T0;
            c.A2 = 0U - c.T3;
            {
                long prod = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            // Third record corner offsets are (T3-T0, -T3-T0), (T1+T2, T2-T1), (-T1-T2, T1-T2) and
            // (T0-T3, T0+T3), each shifted right by 12. With c = 4096, s = 0 and r = 16 they come
            // to (-16,-16), (2,-2), (-2,2) and (16,16).
            c.V0 = c.A3 - c.A2;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A1 = 0U - c.T1;
            c.A3 = c.A3 - c.T3;
            c.A3 = (uint)((int)c.A3 >> 12);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A2 - c.T0;
            dm.WriteU16(c.S2 + 8U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 10U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.T2 = c.LO;
            c.A0 = 0U - c.T2;
            c.V0 = c.T1 - c.A0;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T2 - c.T1;
            dm.WriteU16(c.S2 + 20U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A1 - c.T2;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A1 = c.A1 - c.A0;
            dm.WriteU16(c.S2 + 22U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.A1 = (uint)((int)c.A1 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 + c.T1;
            c.V0 = (uint)((int)c.V0 >> 12);
            dm.WriteU16(c.S2 + 32U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.A0 = c.A0 - c.T1;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T0 - c.T3;
            dm.WriteU16(c.S2 + 34U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T3 + c.T0;
            dm.WriteU16(c.S2 + 44U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 46U, (ushort)c.V1);
            // Fourth record corners use the same terms in another order: (T2-T1, -T2-T1), (T0+T3,
            // T3-T0), (-T0-T3, T0-T3) and (T1-T2, T1+T2). Each is again shifted right by 12 and
            // added to (+2, +6).
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = c.V0 + c.A1;
            dm.WriteU16(c.S2 + 8U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V0 = c.V0 + c.A0;
            dm.WriteU16(c.S2 + 10U, (ushort)c.V0);
            c.V0 = c.T0 - c.A2;
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T3 - c.T0;
            dm.WriteU16(c.S2 + 20U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 22U, (ushort)c.V1);
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.A2 = c.A2 + c.T0;
            c.V0 = c.V0 + c.A3;
            dm.WriteU16(c.S2 + 32U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.A2 = (uint)((int)c.A2 >> 12);
            c.V0 = c.V0 + c.A2;
            dm.WriteU16(c.S2 + 34U, (ushort)c.V0);
            c.V0 = c.T1 - c.T2;
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T2 + c.T1;
            dm.WriteU16(c.S2 + 44U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 46U, (ushort)c.V1);
            // Like the step 1 path and the unmatched steps, this path returns right after
            // func_80170224 and does not use the restore block.
            func_80170224(c, m);
            return;
        // Step 3 computes the same rotation terms, but S2 is advanced twice so the first rotated
        // shape lands on the third record, followed by the fourth.
        L_801BEB20:
            c.A0 = (uint)(short)dm.ReadU16(c.S3 + 130U);
            c.RA = 2148990996U;
            SoTN_main.rsin(c, m);
            c.A0 = (uint)(short)dm.ReadU16(c.S3 + 130U);
            c.S0 = c.V0;
            c.RA = 2148991008U;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)dm.ReadU16(c.S3 + 128U);
            c.T2 = c.V0;
            {
                long prod = (long)(int)c.T2 * (long)(int)c.V1;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T0 = c.LO;
            {
                long prod = (long)(int)c.S0 * (long)(int)c.V1;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T3 = c.LO;
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 7U;
            }

            c.V0 = (uint)((int)c.V0 >> 3);
            {
                long prod = (long)(int)c.T2 * (long)(int)c.V0;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.T1 = c.LO;
            c.A3 = 0U - c.T0;
            c.A2 = 0U - c.T3;
            {
                long prod = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(prod);
                c.HI = (uint)(prod >> 32);
            }
            c.V0 = c.A3 - c.A2;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A1 = 0U - c.T1;
            c.A3 = c.A3 - c.T3;
            c.A3 = (uint)((int)c.A3 >> 12);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V1 = c.V1 + c.V0;
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = c.A2 - c.T0;
            dm.WriteU16(c.S2 + 8U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 10U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.T2 = c.LO;
            c.A0 = 0U - c.T2;
            c.V0 = c.T1 - c.A0;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T2 - c.T1;
            dm.WriteU16(c.S2 + 20U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A1 - c.T2;
            c.V0 = (uint)((int)c.V0 >> 12);
            dm.WriteU16(c.S2 + 22U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.A1 = c.A1 - c.A0;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 + c.T1;
            dm.WriteU16(c.S2 + 32U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T0 - c.T3;
            dm.WriteU16(c.S2 + 34U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T3 + c.T0;
            dm.WriteU16(c.S2 + 44U, (ushort)c.V1);
            c.V1 = dm.ReadU16(c.S3 + 6U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            dm.WriteU16(c.S2 + 46U, (ushort)c.V1);
            // The third record's corner bytes take +132's low byte. Seven of them (4, 16, 17, 28,
            // 29, 40, 41) get it minus 32, and four (6, 18, 30, 42) get it unchanged.
            c.V0 = dm.ReadU8(c.S3 + 132U);
            c.A1 = (uint)((int)c.A1 >> 12);
            c.V0 = c.V0 - 32U;
            dm.WriteU8(c.S2 + 41U, (byte)c.V0);
            dm.WriteU8(c.S2 + 29U, (byte)c.V0);
            dm.WriteU8(c.S2 + 17U, (byte)c.V0);
            dm.WriteU8(c.S2 + 40U, (byte)c.V0);
            dm.WriteU8(c.S2 + 28U, (byte)c.V0);
            dm.WriteU8(c.S2 + 16U, (byte)c.V0);
            dm.WriteU8(c.S2 + 4U, (byte)c.V0);
            c.V0 = dm.ReadU8(c.S3 + 132U);
            c.A0 = c.A0 - c.T1;
            dm.WriteU8(c.S2 + 42U, (byte)c.V0);
            dm.WriteU8(c.S2 + 30U, (byte)c.V0);
            dm.WriteU8(c.S2 + 18U, (byte)c.V0);
            dm.WriteU8(c.S2 + 6U, (byte)c.V0);
            // The fourth record receives its first corner and the second corner's x from the same
            // terms as in step 2.
            c.V0 = dm.ReadU16(c.S3 + 2U);
            c.S2 = dm.ReadU32(c.S2 + 0U);
            c.V0 = c.V0 + c.A1;
            dm.WriteU16(c.S2 + 8U, (ushort)c.V0);
            c.V0 = dm.ReadU16(c.S3 + 6U);
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V0 = c.V0 + c.A0;
            dm.WriteU16(c.S2 + 10U, (ushort)c.V0);
            c.V0 = c.T0 - c.A2;
            c.V1 = dm.ReadU16(c.S3 + 2U);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.T3 - c.T0;
            // The rest of this step runs at a fixed address through the dispatcher, with the
            // partly computed corner terms still held in the registers.
            Dispatcher.Call(c, m, 2148991384U);
        }
    }
}
