/*
 * Runs one update pass for a record whose address arrives in A0 and is kept in S1. The step
 * half-word at +0x2C picks the work, and most steps also use a sub-step at +0x2E. Step 0 sets the
 * record up; when its +0x30 is zero it also prepares the records at +0xBC and +0x178 and a linked
 * chain of twelve records, and steps 0x11 and 0x12 read their parent's fields 0xBC or 0x178 bytes
 * back. Most paths end at L_UpdateHitbox, which sets box fields from +0x56 and, for a zero +0x30,
 * refreshes the chain and calls func_801C21E4. The step 6 jump table can also reach a second group
 * of blocks that work on the record in S2 and leave through L_801C4554.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        // Function: func_801C2418
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2418(CpuContext c, IMemory m)
        {
            // Every read and write below goes through this PSMemory view; an IMemory that is not a
            // PSMemory makes this cast throw InvalidCastException.
            var ram0000 = (PSMemory)m;
            c.V0 = 0x80040000u;
            c.V0 = ram0000.ReadU32(c.V0 - 0x3668u);
            // Reserves a 0x28-byte frame; S0 through S3 and RA are saved at +0x10 to +0x20, and
            // L_Return reloads them and releases the frame.
            c.SP = c.SP - 0x28u;
            ram0000.WriteU32(c.SP + 0x14u, c.S1);
            // S1 keeps the record address for the whole pass, because A0 is reused as the first
            // argument of nearly every call below.
            c.S1 = c.A0;
            ram0000.WriteU32(c.SP + 0x20u, c.RA);
            ram0000.WriteU32(c.SP + 0x1Cu, c.S3);
            ram0000.WriteU32(c.SP + 0x18u, c.S2);
            // Bit 0 of the word at 0x8003C998 picks the value written to +0x16: the half-word at
            // 0x801808D2 as it is when the bit is set, or that value plus 3 when it is clear.
            // Example: a base of 0x40 gives 0x40 in one case and 0x43 in the other. L_UpdateHitbox
            // copies +0x16 plus 1 or 2 into the chain records, so they follow this choice in the
            // same pass.
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                // S0 is saved in both branches because the two paths split before the store.
                ram0000.WriteU32(c.SP + 0x10u, c.S0);
            }
            else
            {
                ram0000.WriteU32(c.SP + 0x10u, c.S0);
                c.V0 = 0x80180000u;
                c.V0 = ram0000.ReadU16(c.V0 + 0x8D2u);
                ram0000.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                goto L_CheckHit;
            }
            c.V0 = 0x80180000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x8D2u);
            c.V0 = c.V0 + 0x3u;
            ram0000.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
        // Before any step runs, bit 0x100 of the flags word at +0x34 together with a step below 9
        // plays sound 0x717 through RDAI_PlaySfxPositional and hands 9 to the routine at
        // 0x801B8684.
        L_CheckHit:
            c.V0 = ram0000.ReadU32(c.S1 + 0x34u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0u)
            {
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Cu);
                // The step compare is unsigned, so only steps 0 to 8 qualify; 0x11, 0x12, 0x13 and
                // 0xFF are left alone by this check.
                c.V0 = c.V0 < 0x9u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x717u;
                    c.RA = 0x801C2498u;
                    RDAI_PlaySfxPositional(c, m);
                    c.A0 = 0x9u;
                    c.RA = 0x801C24A0u;
                    Dispatcher.Call(c, m, 0x801B8684u);
                }
            }
            // The step is read again after the check above, so whatever the call to 0x801B8684
            // wrote at +0x2C is dispatched in this same pass.
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Cu);
            c.V0 = 0x7u;
            // Binary search over the step. 7 goes straight to the block after the large else.
            // Below 8 it tests 4, then 0 and 3, then 5 and 6. From 8 up it tests 0x11, then 8 and
            // 9, then 0x13, 0x12 and 0xFF. Any other value, such as 1, 2 or 0x10, skips to
            // L_UpdateHitbox with no step work.
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x8 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x8 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x4u;
                }
                else
                {
                    c.V0 = 0x4u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V1 < 0x5 ? 1u : 0u;
                        goto L_Step4;
                    }
                    c.V0 = (int)c.V1 < 0x5 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = 0x3u;
                            goto L_Step0;
                        }
                        c.V0 = 0x3u;
                        if (c.V1 != c.V0) goto L_UpdateHitbox;
                        goto L_Step3;
                    }
                    c.V0 = 0x5u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x6u;
                        goto L_Step5;
                    }
                    c.V0 = 0x6u;
                    if (c.V1 != c.V0) goto L_UpdateHitbox;
                    goto L_Step6;
                }
                c.V0 = 0x11u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 0x12 ? 1u : 0u;
                    goto L_Step17;
                }
                c.V0 = (int)c.V1 < 0x12 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x8u;
                }
                else
                {
                    c.V0 = 0x8u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x9u;
                        goto L_Step8;
                    }
                    c.V0 = 0x9u;
                    if (c.V1 != c.V0) goto L_UpdateHitbox;
                    goto L_Step9;
                }
                c.V0 = 0x13u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 0x13 ? 1u : 0u;
                    goto L_Step19;
                }
                c.V0 = (int)c.V1 < 0x13 ? 1u : 0u;
                // At this point the step is at least 0x12 and not 0x13, so "below 0x13" is true
                // only for 0x12.
                if (c.V0 != 0u)
                {
                    c.V0 = 0xFFu;
                    goto L_Step18;
                }
                c.V0 = 0xFFu;
                if (c.V1 != c.V0) goto L_UpdateHitbox;
                goto L_Step255;
            // Step 0: RDAI_InitializeEntity gets the data at 0x801808CC, then bit 0x2000 is set in
            // the flags at +0x34 on both paths. A zero +0x30 selects the set-up of the follower
            // records and the chain. A nonzero +0x30 takes the shorter path after this block.
            L_Step0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x8CCu;
                c.RA = 0x801C255Cu;
                RDAI_InitializeEntity(c, m);
                c.V0 = ram0000.ReadU32(c.S1 + 0x34u);
                c.V1 = ram0000.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 | 0x2000u;
                if (c.V1 != 0u)
                {
                    ram0000.WriteU32(c.S1 + 0x34u, c.V0);
                }
                else
                {
                    ram0000.WriteU32(c.S1 + 0x34u, c.V0);
                    // The routine at 0x801B6CA4 is given 0x26 and the address of the record 0xBC
                    // bytes past this one; the second call below gets the record at +0x178. Each
                    // record's fields are written only after its own call returns, so that call
                    // cannot overwrite them.
                    c.A0 = 0x26u;
                    c.A1 = c.S1 + 0xBCu;
                    c.RA = 0x801C257Cu;
                    Dispatcher.Call(c, m, 0x801B6CA4u);
                    c.A0 = 0x26u;
                    c.A1 = c.S1 + 0x178u;
                    c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
                    c.V1 = 0x1u;
                    // +0xEC and +0xE0 are the +0x30 and +0x24 half-words of the record at +0xBC.
                    // It gets 1 as its +0x30 and this record's +0x24 minus 1. The nonzero branch
                    // of step 0 maps a +0x30 of 1 to step 0x11 and 2 to 0x12, the steps that read
                    // their parent 0xBC and 0x178 bytes back.
                    ram0000.WriteU16(c.S1 + 0xECu, (ushort)c.V1);
                    c.V0 = c.V0 - 0x1u;
                    ram0000.WriteU16(c.S1 + 0xE0u, (ushort)c.V0);
                    c.RA = 0x801C259Cu;
                    Dispatcher.Call(c, m, 0x801B6CA4u);
                    c.A0 = 0x4u;
                    c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
                    c.V1 = 0x2u;
                    // +0x1A8 and +0x19C are the +0x30 and +0x24 of the record at +0x178. +0x30
                    // becomes 2 and +0x24 becomes this record's +0x24 plus 2. Example: with +0x24
                    // = 0x80 the two records get 0x7F and 0x82.
                    ram0000.WriteU16(c.S1 + 0x1A8u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x2u;
                    ram0000.WriteU16(c.S1 + 0x19Cu, (ushort)c.V0);
                    // The routine called here is not fixed: its address is the word at 0x8003C7B8,
                    // and it is called with A0 = 4 and A1 = 0xC.
                    c.V0 = 0x80040000u;
                    c.V0 = ram0000.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0xCu;
                    c.RA = 0x801C25C8u;
                    Dispatcher.Call(c, m, c.V0);
                    // Shifting left and then arithmetically right by 16 sign-extends the low half
                    // of the result, so 0xFFFF counts as -1 and sends the record to L_Destroy
                    // before any chain is built.
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto L_Destroy;
                    }
                    // The index is multiplied by 0x34 with shifts and adds (2x, 3x, 12x, 13x, 52x)
                    // and added to 0x80086FEC to give the first chain record. Example: index 2
                    // gives 0x80086FEC + 0x68 = 0x80087054. The index is kept at +0x64 and the
                    // address at +0x7C, and every later chain walk starts from +0x7C.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    // T0 through T3 and A3 are constants and counters used only by the loop below;
                    // A1 counts finished records from 0.
                    c.A2 = c.V0 + c.V1;
                    c.A1 = 0u;
                    c.T1 = 0xF0u;
                    c.T0 = 0xFFu;
                    c.T3 = 0xFFFEu;
                    c.T2 = 0x8u;
                    c.V0 = ram0000.ReadU32(c.S1 + 0x34u);
                    c.V1 = ram0000.ReadU16(c.S1 + 0x5Au);
                    c.A3 = 0x30u;
                    // Only this successful path sets bit 0x800000 in the flags at +0x34.
                    ram0000.WriteU32(c.S1 + 0x64u, c.A0);
                    c.A0 = 0x800000u;
                    ram0000.WriteU32(c.S1 + 0x7Cu, c.A2);
                    c.V0 = c.V0 | c.A0;
                    c.V1 = c.V1 >> 2;
                    c.A0 = 0x28u;
                    ram0000.WriteU32(c.S1 + 0x34u, c.V0);
                    // The first chain record gets +0x1A = +0x5A >> 2, bytes 0x38 at +0x30 and
                    // +0x18, 0xC8 at +0x19 and +0xD, 0 at +0x24 and +0xC, 0xFF at +0x31 and +0x25,
                    // +0xE = +0x16 + 1, +0x32 = 8 and +0x26 = +0x24 + 1. The loop gives the linked
                    // records different values, so this first one stands apart.
                    ram0000.WriteU16(c.A2 + 0x1Au, (ushort)c.V1);
                    c.V1 = ram0000.ReadU16(c.S1 + 0x16u);
                    c.V0 = 0x38u;
                    ram0000.WriteU8(c.A2 + 0x30u, (byte)c.V0);
                    ram0000.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                    c.V0 = 0xC8u;
                    ram0000.WriteU8(c.A2 + 0x19u, (byte)c.V0);
                    ram0000.WriteU8(c.A2 + 0xDu, (byte)c.V0);
                    c.V0 = 0xFFu;
                    ram0000.WriteU8(c.A2 + 0x24u, (byte)0);
                    ram0000.WriteU8(c.A2 + 0xCu, (byte)0);
                    ram0000.WriteU8(c.A2 + 0x31u, (byte)c.V0);
                    ram0000.WriteU8(c.A2 + 0x25u, (byte)c.V0);
                    c.V1 = c.V1 + 0x1u;
                    ram0000.WriteU16(c.A2 + 0xEu, (ushort)c.V1);
                    c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
                    c.V1 = 0x8u;
                    ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1u;
                    ram0000.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    // From here A2 follows the link word at offset 0 of each record. The loop
                    // fills eleven more records, twelve in all with the first, which matches the
                    // 0xC passed to the call above.
                    c.A2 = ram0000.ReadU32(c.A2);
                    while (true)
                    {
                        // Interrupts.Poll runs once per iteration, as in every record loop in this
                        // method.
                        Interrupts.Poll(c, m);
                        c.V0 = ram0000.ReadU16(c.S1 + 0x5Au);
                        c.V0 = c.V0 >> 2;
                        ram0000.WriteU16(c.A2 + 0x1Au, (ushort)c.V0);
                        c.V1 = ram0000.ReadU16(c.S1 + 0x16u);
                        c.V0 = c.A0;
                        ram0000.WriteU8(c.A2 + 0x19u, (byte)c.V0);
                        ram0000.WriteU8(c.A2 + 0xDu, (byte)c.V0);
                        // A0 and A3 grow by 8 per record. Record k, counting from 0, gets 0x28 +
                        // 8k in bytes +0x19 and +0xD, and 0x30 + 8k in bytes +0x31 and +0x25, so
                        // the last of the eleven gets 0x78 and 0x80. Every record gets T1 = 0xF0
                        // in bytes +0x24 and +0xC, and T0 = 0xFF in +0x30 and +0x18.
                        c.V0 = c.A3;
                        ram0000.WriteU8(c.A2 + 0x24u, (byte)c.T1);
                        ram0000.WriteU8(c.A2 + 0xCu, (byte)c.T1);
                        ram0000.WriteU8(c.A2 + 0x30u, (byte)c.T0);
                        ram0000.WriteU8(c.A2 + 0x18u, (byte)c.T0);
                        ram0000.WriteU8(c.A2 + 0x31u, (byte)c.V0);
                        ram0000.WriteU8(c.A2 + 0x25u, (byte)c.V0);
                        c.V1 = c.V1 + 0x2u;
                        ram0000.WriteU16(c.A2 + 0xEu, (ushort)c.V1);
                        // +0x2 and +0x6 are called X and Y in these comments, because the steps
                        // below pass differences of them to ratan2 as its x and y. All four X
                        // half-words (+0x2C, +0x14, +0x20, +0x8) get this record's X, and all four
                        // Y half-words (+0x2E, +0x22, +0x16, +0xA) get its Y. Each linked record
                        // therefore starts as a single point.
                        c.V0 = ram0000.ReadU16(c.S1 + 0x2u);
                        c.A1 = c.A1 + 0x1u;
                        ram0000.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                        c.V0 = ram0000.ReadU16(c.S1 + 0x6u);
                        c.A3 = c.A3 + 0x8u;
                        ram0000.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                        c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
                        // These records get +0x32 = 8 and +0x26 = +0x24 + 0xFFFE, which as a
                        // 16-bit store is +0x24 minus 2. Their +0xE is +0x16 plus 2, one more than
                        // the first record's.
                        ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.T2);
                        c.V0 = c.V0 + c.T3;
                        ram0000.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                        // The loop stops after the eleventh record; A2 has already moved on to the
                        // next link when the test fails.
                        c.V0 = (int)c.A1 < 0xB ? 1u : 0u;
                        c.A2 = ram0000.ReadU32(c.A2);
                        if (c.V0 == 0u) break;
                        c.A0 = c.A0 + 0x8u;
                    }
                    c.A0 = c.A0 + 0x8u;
                    goto L_InitDone;
                }
                // Nonzero +0x30: bits 0x200000 and 0x2000 are set in the flags, and +0x3C is
                // cleared.
                c.A0 = 0x200000u;
                c.V1 = ram0000.ReadU32(c.S1 + 0x34u);
                c.V0 = ram0000.ReadU16(c.S1 + 0x30u);
                c.A0 = c.A0 | 0x2000u;
                ram0000.WriteU16(c.S1 + 0x3Cu, (ushort)0);
                c.V1 = c.V1 | c.A0;
                c.V0 = c.V0 & 0xFF00u;
                if (c.V0 == 0u)
                {
                    ram0000.WriteU32(c.S1 + 0x34u, c.V1);
                }
                else
                {
                    ram0000.WriteU32(c.S1 + 0x34u, c.V1);
                    c.V0 = ram0000.ReadU16(c.S1 + 0x30u);
                    // A nonzero high byte is split off: +0x56 gets +0x30 >> 8, and +0x30 is
                    // rewritten with the single byte stored at +0x30. Step 0x11 builds spawn
                    // values of the form (+0x56 << 8) + 3, so this split gives the spawned record
                    // that +0x56 back.
                    c.V1 = ram0000.ReadU8(c.S1 + 0x30u);
                    c.V0 = c.V0 >> 8;
                    ram0000.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    ram0000.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
                    goto L_InitSetStep;
                }
                // 0x7FFF0000 | 0xFFFF builds the mask 0x7FFFFFFF, so a zero high byte clears only
                // bit 31 of the flags.
                c.V0 = 0x7FFF0000u;
                c.V0 = c.V0 | 0xFFFFu;
                c.V0 = c.V1 & c.V0;
                ram0000.WriteU32(c.S1 + 0x34u, c.V0);
            L_InitSetStep:
                c.A0 = ram0000.ReadU16(c.S1 + 0x30u);
                // The step handed to 0x801B8684 is +0x30 + 0x10. Example: +0x30 = 1 gives 0x11, 2
                // gives 0x12 and 3 gives 0x13.
                c.A0 = c.A0 + 0x10u;
                c.RA = 0x801C277Cu;
                Dispatcher.Call(c, m, 0x801B8684u);
                goto L_UpdateHitbox;
            // With a zero +0x30, the chain set-up ends by handing 3 to 0x801B8684.
            L_InitDone:
                c.A0 = 0x3u;
                c.RA = 0x801C278Cu;
                Dispatcher.Call(c, m, 0x801B8684u);
                goto L_UpdateHitbox;
            // Step 3 animates with the data at 0x801819A4 and keeps the sub-step in S0 for the
            // whole block, because sub-step 3 compares its count of clamped values with S0.
            // Sub-steps 0 and 1 share the distance test below, and 2 and 3 have their own labels.
            // Any other value goes only to L_Step3_End.
            L_Step3:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x19A4u;
                c.A1 = c.S1;
                c.RA = 0x801C27A4u;
                RDAI_AnimateEntity(c, m);
                c.S0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x1u;
                if (c.S0 == c.V0)
                {
                    c.V0 = (int)c.S0 < 0x2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.S0 < 0x2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.S0 == 0u)
                        {
                            c.V0 = 0x100u;
                            goto L_Step3_Sub0;
                        }
                        c.V0 = 0x100u;
                        goto L_Step3_End;
                    }
                    c.V0 = 0x2u;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto L_Step3_Sub2;
                    }
                    c.V0 = 0x3u;
                    if (c.S0 != c.V0) goto L_Step3_End;
                    goto L_Step3_Sub3;
                // Sub-step 0 sets +0x1A and +0x1C to 0x100, byte +0x6C to 0xFF, +0x3C to 0 and
                // +0x1E to 0x800. It ORs 3, 8 and 4 into byte +0x19 (0xF in all), reading the byte
                // back before each OR, and moves to sub-step 1. It then falls into the sub-step 1
                // code in the same pass.
                L_Step3_Sub0:
                    ram0000.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                    ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                    c.V0 = ram0000.ReadU8(c.S1 + 0x19u);
                    c.V1 = 0xFFu;
                    ram0000.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
                    ram0000.WriteU16(c.S1 + 0x3Cu, (ushort)0);
                    c.V0 = c.V0 | 0x3u;
                    ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                    c.V1 = ram0000.ReadU8(c.S1 + 0x19u);
                    c.V0 = 0x800u;
                    ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
                    c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                    c.V1 = c.V1 | 0x8u;
                    ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V1);
                    c.V1 = ram0000.ReadU8(c.S1 + 0x19u);
                    c.V0 = c.V0 + 0x1u;
                    ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                    c.V1 = c.V1 | 0x4u;
                    ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V1);
                }
                // +0x56 is zeroed before the distance test, so L_UpdateHitbox picks its first band
                // unless the test below writes 0x3A.
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)0);
                c.RA = 0x801C283Cu;
                RDAI_GetDistanceToPlayerX(c, m);
                // Only a distance from RDAI_GetDistanceToPlayerX below 0x40 (signed) goes on.
                // Larger values stay in this sub-step and are tested again next pass.
                c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
                if (c.V0 == 0u) goto L_Step3_End;
                c.A0 = 0x627u;
                c.RA = 0x801C2850u;
                RDAI_PlaySfxPositional(c, m);
                c.RA = 0x801C2858u;
                // The low bit of the result from 0x801B7DB4 is inverted into +0x14. Steps 4, 5 and
                // 7 later use +0x14 to pick signs and offsets.
                Dispatcher.Call(c, m, 0x801B7DB4u);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                ram0000.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                // Y (+0x6) is set outright to 0xFFE0, which is -0x20 as a signed half-word, and
                // +0xC to 0xA0000, the value sub-step 2 counts down from. +0x56 = 0x3A puts
                // L_UpdateHitbox in its third band.
                c.V0 = 0xFFFFFFE0u;
                ram0000.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                c.V0 = 0xA0000u;
                ram0000.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 0x3Au;
                ram0000.WriteU16(c.S1 + 0x50u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x52u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
                goto L_Step3_NextSub;
            // Sub-step 2 lowers +0xC by 0x4000 each pass, after calling 0x801B7DF8. It moves on
            // only once +0xC falls below 0xFFFD0000 (-0x30000). From 0xA0000 that takes 53 passes,
            // since 52 passes land exactly on -0x30000. Then +0xC is set to 0xFFFF0000, +0x1A to 8
            // and +0x1C to 0x180.
            L_Step3_Sub2:
                c.RA = 0x801C2894u;
                Dispatcher.Call(c, m, 0x801B7DF8u);
                c.V0 = ram0000.ReadU32(c.S1 + 0xCu);
                c.V1 = 0x3Au;
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
                c.V1 = 0xFFFD0000u;
                ram0000.WriteU16(c.S1 + 0x50u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x52u, (ushort)0);
                c.V0 = c.V0 - 0x4000u;
                ram0000.WriteU32(c.S1 + 0xCu, c.V0);
                // The compare is signed, so the large unsigned values +0xC takes once it goes
                // below zero still count as negative.
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0xFFFF0000u;
                    goto L_Step3_End;
                }
                c.V0 = 0xFFFF0000u;
                ram0000.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = 0x8u;
                ram0000.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 0x180u;
                ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)c.V1);
            // Shared increment: V0 holds the current sub-step, read just before each jump here.
            L_Step3_NextSub:
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto L_Step3_End;
            // Sub-step 3 clears +0x1E and pulls three values to fixed limits, counting in V1 how
            // many reach their limit this pass. +0x1A rises by 0xC and clamps at 0x100, +0x1C
            // falls by 4 and clamps at 0x100, and byte +0x6C falls by 2 and clamps at 0x80. The
            // finish below runs only when all three clamp in one pass, so V1 = 3 = S0.
            L_Step3_Sub3:
                c.RA = 0x801C28ECu;
                Dispatcher.Call(c, m, 0x801B7DF8u);
                c.V0 = ram0000.ReadU16(c.S1 + 0x1Au);
                ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)0);
                c.V0 = c.V0 + 0xCu;
                ram0000.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x101 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V1 = 0u;
                }
                else
                {
                    c.V1 = 0u;
                    c.V0 = 0x100u;
                    ram0000.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                    c.V1 = 0x1u;
                }
                c.V0 = ram0000.ReadU16(c.S1 + 0x1Cu);
                // Worked example from the values sub-steps 0 and 2 leave. +0x1A starts at 8 and
                // first clamps on pass 21. +0x1C starts at 0x180 and first clamps on pass 33.
                // +0x6C starts at 0xFF and first goes below 0x80 on pass 64 (0xFF - 128 = 0x7F). A
                // clamped value clamps again every pass, so the finish comes on pass 64.
                c.V0 = c.V0 - 0x4u;
                ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x100 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x100u;
                }
                else
                {
                    c.V0 = 0x100u;
                    ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                    c.V1 = c.V1 + 0x1u;
                }
                // Adding 0xFE and storing a byte subtracts 2 modulo 256; the byte is read back so
                // the compare sees the stored 8-bit value.
                c.V0 = ram0000.ReadU8(c.S1 + 0x6Cu);
                c.V0 = c.V0 + 0xFEu;
                ram0000.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                c.V0 = ram0000.ReadU8(c.S1 + 0x6Cu);
                c.V0 = c.V0 < 0x80u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80u;
                }
                else
                {
                    c.V0 = 0x80u;
                    ram0000.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                    c.V1 = c.V1 + 0x1u;
                }
                if (c.V1 != c.S0)
                {
                    c.A1 = 0u;
                }
                else
                {
                    c.A1 = 0u;
                    // Byte +0x19 is cleared first. A2 starts at the record linked from the one
                    // stored at +0x7C, so the first chain record keeps its current points. The
                    // eleven records after it are collapsed back to this record's X and Y and get
                    // +0x32 = 2.
                    c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
                    c.V1 = 0x2u;
                    ram0000.WriteU8(c.S1 + 0x19u, (byte)0);
                    c.A2 = ram0000.ReadU32(c.A2);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ram0000.ReadU16(c.S1 + 0x2u);
                        ram0000.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                        c.V0 = ram0000.ReadU16(c.S1 + 0x6u);
                        c.A1 = c.A1 + 0x1u;
                        ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.V1);
                        ram0000.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                        ram0000.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                        c.V0 = (int)c.A1 < 0xB ? 1u : 0u;
                        c.A2 = ram0000.ReadU32(c.A2);
                        if (c.V0 == 0u) break;
                        c.A0 = 0x4u;
                    }
                    // Finish: +0x3C = 3, bit 0x2000 of the flags is cleared with the mask
                    // 0xFFFFDFFF, and 4 goes to 0x801B8684.
                    c.A0 = 0x4u;
                    c.V0 = 0x3u;
                    ram0000.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
                    c.V0 = ram0000.ReadU32(c.S1 + 0x34u);
                    c.V1 = 0xFFFFDFFFu;
                    c.V0 = c.V0 & c.V1;
                    ram0000.WriteU32(c.S1 + 0x34u, c.V0);
                    c.RA = 0x801C29ECu;
                    Dispatcher.Call(c, m, 0x801B8684u);
                }
            // Shared tail of step 3: when bit 0 of the word at 0x8003C998 is set, +0x56 is zeroed.
            // The 0x3A written above reaches L_UpdateHitbox only on passes where that bit is
            // clear.
            L_Step3_End:
                c.V0 = 0x80040000u;
                c.V0 = ram0000.ReadU32(c.V0 - 0x3668u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0u) goto L_UpdateHitbox;
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)0);
                goto L_UpdateHitbox;
            // Step 4 sets the word at +0x94 to 0x40 on sub-step 0 only; that word counts down for
            // this step. Every pass then calls 0x801B7DF8, animates with 0x80181934 and plays
            // 0x68D when the word at +0x50 equals 5.
            L_Step4:
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x40u;
                }
                else
                {
                    c.V1 = 0x40u;
                    c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                    ram0000.WriteU32(c.S1 + 0x94u, c.V1);
                    c.V0 = c.V0 + 0x1u;
                    ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                }
                c.RA = 0x801C2A34u;
                Dispatcher.Call(c, m, 0x801B7DF8u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1934u;
                c.A1 = c.S1;
                c.RA = 0x801C2A44u;
                RDAI_AnimateEntity(c, m);
                c.V1 = ram0000.ReadU32(c.S1 + 0x50u);
                c.V0 = 0x5u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x68Du;
                    c.RA = 0x801C2A5Cu;
                    RDAI_PlaySfxPositional(c, m);
                }
                // The aim point is taken from the record at 0x800733D8. On X it is that record's
                // +0x2 minus 0x50 when +0x14 is nonzero, and plus 0x50 otherwise. On Y it is that
                // record's +0x6 minus 0x50. S2 and S3 become the X and Y differences from this
                // record.
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x33D8u;
                c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
                c.S2 = 0x80070000u;
                c.S2 = (uint)(short)ram0000.ReadU16(c.S2 + 0x33DAu);
                if (c.V0 != 0u)
                {
                    c.S2 = c.S2 - 0x50u;
                }
                else
                {
                    c.S2 = c.S2 + 0x50u;
                }
                c.V0 = (uint)(short)ram0000.ReadU16(c.S0 + 0x6u);
                c.V1 = (uint)(short)ram0000.ReadU16(c.S1 + 0x6u);
                c.S3 = c.V0 - 0x50u;
                c.S3 = c.S3 - c.V1;
                c.V0 = (uint)(short)ram0000.ReadU16(c.S1 + 0x2u);
                c.A0 = c.S3;
                c.S2 = c.S2 - c.V0;
                c.A1 = c.S2;
                c.RA = 0x801C2AA8u;
                // ratan2 takes A0 as the Y difference and A1 as the X difference. Its result is
                // cut to a signed 16-bit angle before rcos and rsin use it.
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C2AB8u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Speed is 5 times the value, then << 14 and an arithmetic >> 12, which multiplies
                // by 4 while keeping the low 18 bits. rcos and rsin return values within ±4096, so
                // the result is 20 times that value. Example: a cosine of 4096 gives 0x14000 in
                // +0x8.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                ram0000.WriteU32(c.S1 + 0x8u, c.V1);
                c.RA = 0x801C2AD4u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                // If both |S2| and |S3| are below 8, +0x8 and +0xC are zeroed and +0x94 drops by 2
                // this pass. Otherwise the +0xC just computed stays and +0x94 drops by 1.
                if ((int)c.S2 >= 0)
                {
                    c.V0 = c.S2;
                }
                else
                {
                    c.V0 = c.S2;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (int)c.V0 < 0x8 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    ram0000.WriteU32(c.S1 + 0xCu, c.V1);
                }
                else
                {
                    ram0000.WriteU32(c.S1 + 0xCu, c.V1);
                    if ((int)c.S3 >= 0)
                    {
                        c.V0 = c.S3;
                    }
                    else
                    {
                        c.V0 = c.S3;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (int)c.V0 < 0x8 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram0000.ReadU32(c.S1 + 0x94u);
                        ram0000.WriteU32(c.S1 + 0x8u, 0u);
                        ram0000.WriteU32(c.S1 + 0xCu, 0u);
                        c.V0 = c.V0 - 0x2u;
                        goto L_Step4_StoreTimer;
                    }
                }
                c.V0 = ram0000.ReadU32(c.S1 + 0x94u);
                c.V0 = c.V0 - 0x1u;
            L_Step4_StoreTimer:
                ram0000.WriteU32(c.S1 + 0x94u, c.V0);
                c.RA = 0x801C2B3Cu;
                // +0x80 counts consecutive passes within range: a distance below 0x50 lowers it by
                // 1, and anything else resets it to 0x30. When it reaches 0, +0x2E and +0x2C are
                // written directly (sub-step 0, step 7), without the call to 0x801B8684. Example:
                // 0x30 passes in a row within range, after a reset, bring it to 0.
                RDAI_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 0x50 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = ram0000.ReadU32(c.S1 + 0x80u);
                    c.V0 = c.V0 - 0x1u;
                }
                else
                {
                    c.V0 = 0x30u;
                }
                ram0000.WriteU32(c.S1 + 0x80u, c.V0);
                c.V0 = ram0000.ReadU32(c.S1 + 0x80u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x7u;
                }
                else
                {
                    c.V0 = 0x7u;
                    ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)0);
                    ram0000.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                }
                // While +0x94 is still positive, nothing more happens this pass. At zero or below,
                // byte +0x92 steps through 1, 2, 3, 0 and 5 goes to 0x801B8684. Each fourth time,
                // when +0x92 wraps to 0, a second call hands it 6. Both calls come after any
                // direct switch to step 7 above in the same pass.
                c.V0 = ram0000.ReadU32(c.S1 + 0x94u);
                if ((int)c.V0 > 0)
                {
                    c.A0 = 0x5u;
                    goto L_UpdateHitbox;
                }
                c.A0 = 0x5u;
                c.V0 = ram0000.ReadU8(c.S1 + 0x92u);
                c.V0 = c.V0 + 0x1u;
                c.V0 = c.V0 & 0x3u;
                ram0000.WriteU8(c.S1 + 0x92u, (byte)c.V0);
                c.RA = 0x801C2B9Cu;
                Dispatcher.Call(c, m, 0x801B8684u);
                c.V0 = ram0000.ReadU8(c.S1 + 0x92u);
                if (c.V0 != 0u) goto L_UpdateHitbox;
                c.A0 = 0x6u;
                c.RA = 0x801C2BB4u;
                Dispatcher.Call(c, m, 0x801B8684u);
                goto L_UpdateHitbox;
            }
            // Step 7 animates with the same data as step 4 (0x80181934), plays 0x68D when +0x50 is
            // 5 and calls 0x801B7DF8 before looking at the sub-step. Sub-step 0 falls into
            // sub-step 1 in the same pass. Values other than 0 to 3 only update the box.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1934u;
            c.A1 = c.S1;
            c.RA = 0x801C2BCCu;
            RDAI_AnimateEntity(c, m);
            c.V1 = ram0000.ReadU32(c.S1 + 0x50u);
            c.V0 = 0x5u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x68Du;
                c.RA = 0x801C2BE4u;
                RDAI_PlaySfxPositional(c, m);
            }
            c.RA = 0x801C2BECu;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_UpdateHitbox;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto L_Step7_Sub2;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto L_UpdateHitbox;
                    goto L_Step7_Sub3;
                }
                // Sub-step 0 sets +0x8 to 0x30000 when +0x14 is nonzero and to 0xFFFD0000
                // (-0x30000) when it is zero. It clears +0xC and +0x1E, sets byte +0x19 to 4 and
                // moves on.
                c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x30000u;
                }
                else
                {
                    c.V0 = 0x30000u;
                    c.V0 = 0xFFFD0000u;
                }
                ram0000.WriteU32(c.S1 + 0x8u, c.V0);
                c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x4u;
                ram0000.WriteU32(c.S1 + 0xCu, 0u);
                ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)0);
                c.V1 = c.V1 + 0x1u;
                ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }
            // S2 is the X at 0x800733DA minus (X - 0x40) when +0x14 is nonzero, and (X + 0x40)
            // minus that X when it is zero. Below 0x20 (signed, so also any negative value), the
            // sub-step advances. Example: +0x14 = 1, X = 0x100 and target 0x180 give S2 = 0x180 -
            // 0xC0 = 0xC0, so it waits.
            c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)ram0000.ReadU16(c.S1 + 0x2u);
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DAu);
                c.V0 = c.V0 - 0x40u;
                c.S2 = c.V1 - c.V0;
            }
            else
            {
                c.V0 = (uint)(short)ram0000.ReadU16(c.S1 + 0x2u);
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DAu);
                c.V0 = c.V0 + 0x40u;
                c.S2 = c.V0 - c.V1;
            }
            c.V0 = (int)c.S2 < 0x20 ? 1u : 0u;
            if (c.V0 == 0u) goto L_UpdateHitbox;
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            goto L_StoreSubStep;
        // Sub-step 2 lowers +0x1E by 0x40 each pass and waits for it to read exactly -0x200 as a
        // signed half-word; from 0 that takes 8 passes. Then +0x14 is flipped with XOR 1 and the
        // sub-step advances. The test is for equality, so only a value that lands on -0x200 ends
        // it.
        L_Step7_Sub2:
            c.V0 = ram0000.ReadU16(c.S1 + 0x1Eu);
            c.V1 = 0xFFFFFE00u;
            c.V0 = c.V0 - 0x40u;
            ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) goto L_UpdateHitbox;
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            ram0000.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            goto L_UpdateHitbox;
        // Sub-step 3 raises +0x1E by 0x40 until its low 16 bits are zero, which takes 8 passes
        // back from -0x200. Then it clears byte +0x19 and writes sub-step 0 and step 8 directly.
        L_Step7_Sub3:
            c.V0 = ram0000.ReadU16(c.S1 + 0x1Eu);
            c.V0 = c.V0 + 0x40u;
            ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 0x8u;
                goto L_UpdateHitbox;
            }
            c.V0 = 0x8u;
            ram0000.WriteU8(c.S1 + 0x19u, (byte)0);
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)0);
            ram0000.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto L_UpdateHitbox;
        // Step 8: sub-step 0 clears byte +0x90 and falls into sub-step 1 in the same pass. Each
        // pass animates with 0x8018195C, and a zero result adds 1 to +0x90. When +0x90 equals
        // exactly 2, 4 goes to 0x801B8684. Other sub-step values only update the box.
        L_Step8:
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
            if (c.V1 == 0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0) goto L_UpdateHitbox;
                goto L_Step8_Animate;
            }
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            ram0000.WriteU8(c.S1 + 0x90u, (byte)0);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        L_Step8_Animate:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x195Cu;
            c.A1 = c.S1;
            c.RA = 0x801C2D60u;
            RDAI_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = ram0000.ReadU8(c.S1 + 0x90u);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU8(c.S1 + 0x90u, (byte)c.V0);
            }
            c.V1 = ram0000.ReadU8(c.S1 + 0x90u);
            c.V0 = 0x2u;
            if (c.V1 != c.V0) goto L_UpdateHitbox;
            c.A0 = 0x4u;
            c.RA = 0x801C2D90u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_UpdateHitbox;
        // Step 5 animates with 0x8018198C and hands 8 to 0x801B8684 when that returns 0. The word
        // at +0x50 then drives sounds: 1 plays 0x6C9, and 2 plays 0x626 and spawns a record. +0x50
        // is read again after the first sound call because that call may change V1.
        L_Step5:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x198Cu;
            c.A1 = c.S1;
            c.RA = 0x801C2DA8u;
            RDAI_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 0x8u;
                c.RA = 0x801C2DB8u;
                Dispatcher.Call(c, m, 0x801B8684u);
            }
            c.V1 = ram0000.ReadU32(c.S1 + 0x50u);
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x2u;
            }
            else
            {
                c.V0 = 0x2u;
                c.A0 = 0x6C9u;
                c.RA = 0x801C2DD0u;
                RDAI_PlaySfxPositional(c, m);
                c.V1 = ram0000.ReadU32(c.S1 + 0x50u);
                c.V0 = 0x2u;
            }
            if (c.V1 != c.V0) goto L_UpdateHitbox;
            c.A0 = 0x626u;
            c.RA = 0x801C2DE8u;
            RDAI_PlaySfxPositional(c, m);
            // RDAI_AllocEntity is given the range 0x8007A958 to 0x8007C0D8 (A1 = A0 + 0x1780). A
            // zero result skips the spawn. Otherwise RDAI_CreateEntityFromEntity fills the new
            // record with 0x27, using this record as the source.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x56A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801C2DF8u;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x27u;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x27u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C2E10u;
            RDAI_CreateEntityFromEntity(c, m);
            // The new record copies +0x14 first. It then moves 0x28 on X (plus when +0x14 is
            // nonzero, minus when zero) and 0x10 on Y.
            c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
            ram0000.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u)
            {
                c.V0 = ram0000.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 + 0x28u;
            }
            else
            {
                c.V0 = ram0000.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 - 0x28u;
            }
            ram0000.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
            c.V0 = ram0000.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V0 + 0x10u;
            ram0000.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            goto L_UpdateHitbox;
        // Step 6 animates with 0x80181A14 and then branches on its sub-step through a table of
        // code addresses at 0x801B1258. Example: sub-step 2 reads the word at 0x801B1260.
        L_Step6:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A14u;
            c.A1 = c.S1;
            c.RA = 0x801C2E6Cu;
            RDAI_AnimateEntity(c, m);
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
            // The compare is unsigned, so any sub-step of 6 or more only updates the box.
            c.V0 = c.V1 < 0x6u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_UpdateHitbox;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = ram0000.ReadU32(c.At + 0x1258u);
            uint target = c.V0;
            // The switch maps each address the table can hold to its block. An address not listed
            // is run through Dispatcher.Call, and the method returns at once without passing
            // L_Return.
            switch (target)
            {
                case 0x801C2E98u: goto L_801C2E98;
                case 0x801C2EF4u: goto L_801C2EF4;
                case 0x801C2F60u: goto L_801C2F60;
                case 0x801C2F6Cu: goto L_801C2F6C;
                case 0x801C2F90u: goto L_801C2F90;
                case 0x801C3020u: goto L_801C3020;
                case 0x801C39A0u: goto L_801C39A0;
                case 0x801C39C0u: goto L_801C39C0;
                case 0x801C39ECu: goto L_801C39EC;
                case 0x801C3BBCu: goto L_801C3BBC;
                case 0x801C3C78u: goto L_801C3C78;
                case 0x801C3E9Cu: goto L_801C3E9C;
                case 0x801C4124u: goto L_801C4124;
                case 0x801C4304u: goto L_801C4304;
                case 0x801C4488u: goto L_801C4488;
                case 0x801C4554u: goto L_801C4554;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // L_801C2E98 sets byte +0x14D to 1; that byte is the +0x91 of the record at +0xBC, which
        // step 0x11 tests. It collapses the first chain record to this record's X and Y with +0x32
        // = 2, sets +0x80 to 0x28 and plays 0x6C5. It then advances the sub-step and falls into
        // L_801C2EF4.
        L_801C2E98:
            c.A0 = 0x6C5u;
            c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
            c.V1 = ram0000.ReadU16(c.S1 + 0x2u);
            c.V0 = 0x1u;
            ram0000.WriteU8(c.S1 + 0x14Du, (byte)c.V0);
            ram0000.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x20u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x8u, (ushort)c.V1);
            c.V1 = ram0000.ReadU16(c.S1 + 0x6u);
            c.V0 = 0x2u;
            ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
            c.V0 = 0x28u;
            ram0000.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x16u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            ram0000.WriteU32(c.S1 + 0x80u, c.V0);
            c.RA = 0x801C2EE4u;
            RDAI_PlaySfxPositional(c, m);
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        // Each pass moves the first chain record's points apart by 1. The X pair +0x20/+0x8 and
        // the Y pair +0x16/+0xA drop by 1, and the X pair +0x2C/+0x14 and Y pair +0x2E/+0x22 rise
        // by 1. After the 0x28 passes counted by +0x80, a start at X = 0x80 leaves the points at
        // 0x58 and 0xA8. At zero, func_801B86A4 gets 2.
        L_801C2EF4:
            c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
            c.V0 = ram0000.ReadU16(c.A2 + 0x20u);
            c.A0 = ram0000.ReadU16(c.A2 + 0x2Cu);
            c.V1 = ram0000.ReadU16(c.A2 + 0x16u);
            c.A1 = ram0000.ReadU16(c.A2 + 0x2Eu);
            c.V0 = c.V0 - 0x1u;
            c.A0 = c.A0 + 0x1u;
            c.V1 = c.V1 - 0x1u;
            c.A1 = c.A1 + 0x1u;
            ram0000.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
            ram0000.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            ram0000.WriteU16(c.A2 + 0x2Cu, (ushort)c.A0);
            ram0000.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
            ram0000.WriteU16(c.A2 + 0x16u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
            ram0000.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
            c.V0 = ram0000.ReadU32(c.S1 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0u)
            {
                ram0000.WriteU32(c.S1 + 0x80u, c.V0);
                goto L_UpdateHitbox;
            }
            ram0000.WriteU32(c.S1 + 0x80u, c.V0);
            c.A0 = 0x2u;
            c.RA = 0x801C2F58u;
            func_801B86A4(c, m);
            goto L_UpdateHitbox;
        // L_801C2F60 sets byte +0x209 to 1; that byte is the +0x91 of the record at +0x178, which
        // step 0x12 tests. It then goes to L_NextSubWithTimer.
        L_801C2F60:
            c.V0 = 0x1u;
            ram0000.WriteU8(c.S1 + 0x209u, (byte)c.V0);
            goto L_NextSubWithTimer;
        // L_801C2F6C keeps +0x98 at 0x20 and counts +0x80 down. At zero the sub-step advances, so
        // the block entered next from here starts with +0x98 = 0x20.
        L_801C2F6C:
            c.V0 = ram0000.ReadU32(c.S1 + 0x80u);
            c.V1 = 0x20u;
            ram0000.WriteU16(c.S1 + 0x98u, (ushort)c.V1);
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0u)
            {
                ram0000.WriteU32(c.S1 + 0x80u, c.V0);
                goto L_UpdateHitbox;
            }
            ram0000.WriteU32(c.S1 + 0x80u, c.V0);
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            goto L_StoreSubStep;
        // L_801C2F90 tries one spawn per pass from the 0x8007A958 range with 0x27, giving the new
        // record this record's +0x98 as its +0x30 and its +0x14. A failed allocation still runs
        // the countdown below, so that pass spawns nothing.
        L_801C2F90:
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x56A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801C2FA0u;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x27u;
            }
            else
            {
                c.A0 = 0x27u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C2FB8u;
                RDAI_CreateEntityFromEntity(c, m);
                c.V0 = ram0000.ReadU16(c.S1 + 0x98u);
                ram0000.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
                ram0000.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            }
            // Sound 0x627 plays on passes where +0x98 is a multiple of 4. From 0x20 down to 1 that
            // is 0x20, 0x1C and so on to 4, eight times in all. +0x98 then drops by 1, and at zero
            // the block falls into L_NextSubWithTimer.
            c.V0 = ram0000.ReadU16(c.S1 + 0x98u);
            c.V0 = c.V0 & 0x3u;
            if (c.V0 == 0u)
            {
                c.A0 = 0x627u;
                c.RA = 0x801C2FECu;
                RDAI_PlaySfxPositional(c, m);
            }
            c.V0 = ram0000.ReadU16(c.S1 + 0x98u);
            c.V0 = c.V0 - 0x1u;
            ram0000.WriteU16(c.S1 + 0x98u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_UpdateHitbox;
        // Shared tail: reloads +0x80 with 0x20 and stores sub-step + 1. L_StoreSubStep is also the
        // target of paths that computed their own next sub-step in V0.
        L_NextSubWithTimer:
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 0x20u;
            ram0000.WriteU32(c.S1 + 0x80u, c.V1);
            c.V0 = c.V0 + 0x1u;
        L_StoreSubStep:
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto L_UpdateHitbox;
        // L_801C3020 mirrors L_801C2EF4: each pass the first chain record's points move toward
        // each other by 1 while +0x80 counts down. At zero it sets +0x32 to 8 and clears bytes
        // +0x14D and +0x209, which puts steps 0x11 and 0x12 of the follower records on their idle
        // path. It then hands 8 to 0x801B8684.
        L_801C3020:
            c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
            c.V0 = ram0000.ReadU16(c.A2 + 0x20u);
            c.A0 = ram0000.ReadU16(c.A2 + 0x2Cu);
            c.V1 = ram0000.ReadU16(c.A2 + 0x16u);
            c.A1 = ram0000.ReadU16(c.A2 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            c.A0 = c.A0 - 0x1u;
            c.V1 = c.V1 + 0x1u;
            c.A1 = c.A1 - 0x1u;
            ram0000.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
            ram0000.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            ram0000.WriteU16(c.A2 + 0x2Cu, (ushort)c.A0);
            ram0000.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
            ram0000.WriteU16(c.A2 + 0x16u, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            ram0000.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
            ram0000.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
            c.V0 = ram0000.ReadU32(c.S1 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0u)
            {
                ram0000.WriteU32(c.S1 + 0x80u, c.V0);
                goto L_UpdateHitbox;
            }
            ram0000.WriteU32(c.S1 + 0x80u, c.V0);
            c.A0 = 0x8u;
            c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
            c.V0 = 0x8u;
            ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
            ram0000.WriteU8(c.S1 + 0x14Du, (byte)0);
            ram0000.WriteU8(c.S1 + 0x209u, (byte)0);
            c.RA = 0x801C3098u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_UpdateHitbox;
        // Step 9 animates with 0x801819A4. Sub-step 0 sets +0xC to 0x18000, +0x8 and +0x1E to 0,
        // byte +0x19 to 4, bit 31 of the flags and +0x32 = 8 on the first chain record. It plays
        // 0x694, advances and falls into L_Step9_Rise.
        L_Step9:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x19A4u;
            c.A1 = c.S1;
            c.RA = 0x801C30B0u;
            RDAI_AnimateEntity(c, m);
            c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
            if (c.V1 == 0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0) goto L_UpdateHitbox;
                goto L_Step9_Rise;
            }
            c.V0 = 0x10000u;
            c.V0 = c.V0 | 0x8000u;
            c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
            c.A0 = 0x694u;
            ram0000.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x4u;
            ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V0);
            c.V0 = ram0000.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x80000000u;
            ram0000.WriteU32(c.S1 + 0x8u, 0u);
            ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)0);
            c.V0 = c.V0 | c.V1;
            ram0000.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 0x8u;
            ram0000.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
            c.RA = 0x801C3110u;
            RDAI_PlaySfxPositional(c, m);
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        // Each rise pass calls 0x801B7DF8, adds 0x1000 to +0xC and adds 0x20 to +0x1E.
        L_Step9_Rise:
            c.RA = 0x801C3128u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = ram0000.ReadU32(c.S1 + 0xCu);
            c.V1 = 0x80040000u;
            c.V1 = ram0000.ReadU32(c.V1 - 0x3668u);
            c.V0 = c.V0 + 0x1000u;
            ram0000.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = ram0000.ReadU16(c.S1 + 0x1Eu);
            // Sound 0x6C6 plays when the low five bits of the word at 0x8003C998 are zero. A spawn
            // is tried when its low two bits are zero. If that word rises by 1 per pass, these
            // come every 32 and every 4 passes.
            c.V1 = c.V1 & 0x1Fu;
            c.V0 = c.V0 + 0x20u;
            if (c.V1 != 0u)
            {
                ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            }
            else
            {
                ram0000.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
                c.A0 = 0x6C6u;
                c.RA = 0x801C3158u;
                RDAI_PlaySfxPositional(c, m);
            }
            c.V0 = 0x80040000u;
            c.V0 = ram0000.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 0x3u;
            if (c.V0 != 0u) goto L_UpdateHitbox;
            // The spawn uses the range 0x8007D858 to 0x8007EFD8 and passes 2 to
            // RDAI_CreateEntityFromEntity. The new record gets +0x30 = 1 and this record's +0x24
            // plus 1.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801C3180u;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x2u;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C3198u;
            RDAI_CreateEntityFromEntity(c, m);
            c.V0 = 0x1u;
            ram0000.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            c.RA = 0x801C31B4u;
            // The low six bits of Random_rdai minus 0x1F give an offset from -0x1F to +0x20, which
            // is added to the new record's X; a second draw does the same for Y. Example: a draw
            // with low bits 0x05 moves it by -0x1A.
            Random_rdai(c, m);
            c.V1 = ram0000.ReadU16(c.S0 + 0x2u);
            c.V0 = c.V0 & 0x3Fu;
            c.V1 = c.V1 - 0x1Fu;
            c.V1 = c.V1 + c.V0;
            ram0000.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
            c.RA = 0x801C31CCu;
            Random_rdai(c, m);
            c.V1 = ram0000.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V0 & 0x3Fu;
            c.V1 = c.V1 - 0x1Fu;
            c.V1 = c.V1 + c.V0;
            ram0000.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
            goto L_UpdateHitbox;
        // Step 0x11 runs on the record placed 0xBC bytes after its parent, and its own byte +0x91
        // gates it. A zero byte clears +0x50, +0x52 and +0x56 and goes to the box update. The
        // parent's L_801C2E98 and L_801C3020 blocks set and clear this byte as their +0x14D.
        L_Step17:
            c.V0 = ram0000.ReadU8(c.S1 + 0x91u);
            if (c.V0 == 0u)
            {
                ram0000.WriteU16(c.S1 + 0x50u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x52u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)0);
                goto L_UpdateHitbox;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x19DCu;
            c.A1 = c.S1;
            c.RA = 0x801C3214u;
            RDAI_AnimateEntity(c, m);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            // Reads at S1 - 0xA8, -0xBA and -0xB6 are the +0x14, +0x2 and +0x6 of the record 0xBC
            // bytes back, so this record takes the parent's +0x14 and position every pass.
            c.V0 = ram0000.ReadU16(c.S1 - 0xA8u);
            c.V1 = ram0000.ReadU16(c.S1 - 0xBAu);
            c.A2 = ram0000.ReadU16(c.S1 - 0xB6u);
            c.A1 = c.A0 + 0x1780u;
            ram0000.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            ram0000.WriteU16(c.S1 + 0x2u, (ushort)c.V1);
            ram0000.WriteU16(c.S1 + 0x6u, (ushort)c.A2);
            c.RA = 0x801C323Cu;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x26u;
            }
            else
            {
                c.A0 = 0x26u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C3254u;
                RDAI_CreateEntityFromEntity(c, m);
                c.V0 = ram0000.ReadU16(c.S1 + 0x14u);
                ram0000.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                c.V0 = ram0000.ReadU16(c.S1 + 0x24u);
                c.V0 = c.V0 - 0x1u;
                ram0000.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                // Each pass also tries a spawn from the 0x8007D858 range with 0x26, one +0x24
                // below this record, carrying this record's +0x14 and a +0x30 of (+0x56 << 8) + 3.
                // Example: +0x56 = 2 gives 0x0203, and step 0's nonzero branch puts the 2 back
                // into the new record's +0x56.
                c.V0 = ram0000.ReadU16(c.S1 + 0x56u);
                c.V0 = c.V0 << 8;
                c.V0 = c.V0 + 0x3u;
                ram0000.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // The parent is checked through S1 - 0x96 (its +0x26), which must equal 0x26, and S1 -
            // 0x88 (its +0x34 flags), whose bit 0x100 must be clear. Failing either check destroys
            // this record. Otherwise the step ends at L_Return and skips the box update.
            c.V1 = ram0000.ReadU16(c.S1 - 0x96u);
            c.V0 = 0x26u;
            if (c.V1 != c.V0) goto L_Destroy;
            c.V0 = ram0000.ReadU32(c.S1 - 0x88u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0u) goto L_Destroy;
            goto L_Return;
        // Step 0x12 follows the same pattern for the record 0x178 bytes after its parent, gated by
        // its own byte +0x91 (the parent's +0x209). With the byte clear, it resets +0x50, +0x52,
        // +0x56, +0x1A and +0x1C and sets byte +0x19 to 3.
        L_Step18:
            c.V0 = ram0000.ReadU8(c.S1 + 0x91u);
            if (c.V0 != 0u)
            {
                c.V0 = 0x3u;
            }
            else
            {
                c.V0 = 0x3u;
                ram0000.WriteU16(c.S1 + 0x50u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x52u, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)0);
                ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)0);
                ram0000.WriteU16(c.S1 + 0x1Au, (ushort)0);
                goto L_UpdateHitbox;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A1Cu;
            c.A1 = c.S1;
            c.RA = 0x801C32ECu;
            RDAI_AnimateEntity(c, m);
            // When active, it animates with 0x80181A1C and raises +0x1C by 0x20 per pass. Once
            // +0x1C passes 0x100 (signed), byte +0x19 is cleared, but +0x1C keeps rising. Example:
            // from 0, the ninth pass reaches 0x120. +0x1A copies +0x1C every pass.
            c.V0 = ram0000.ReadU16(c.S1 + 0x1Cu);
            c.V0 = c.V0 + 0x20u;
            ram0000.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x101 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                ram0000.WriteU8(c.S1 + 0x19u, (byte)0);
            }
            // Offsets -0x164, -0x176, -0x172, -0x152 and -0x144 are the parent's +0x14, +0x2,
            // +0x6, +0x26 and +0x34, 0x178 bytes back. The same 0x26 and bit 0x100 checks as in
            // step 0x11 decide destruction, but here a surviving record goes on to the box update.
            c.V1 = ram0000.ReadU16(c.S1 - 0x164u);
            c.V0 = ram0000.ReadU16(c.S1 + 0x1Cu);
            c.A0 = ram0000.ReadU16(c.S1 - 0x176u);
            c.A1 = ram0000.ReadU16(c.S1 - 0x172u);
            ram0000.WriteU16(c.S1 + 0x14u, (ushort)c.V1);
            c.V1 = ram0000.ReadU16(c.S1 - 0x152u);
            ram0000.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x26u;
            ram0000.WriteU16(c.S1 + 0x2u, (ushort)c.A0);
            if (c.V1 != c.V0)
            {
                ram0000.WriteU16(c.S1 + 0x6u, (ushort)c.A1);
                goto L_Destroy;
            }
            ram0000.WriteU16(c.S1 + 0x6u, (ushort)c.A1);
            c.V0 = ram0000.ReadU32(c.S1 - 0x144u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0u) goto L_Destroy;
            goto L_UpdateHitbox;
        // Step 0x13 sets byte +0x19 to 8 and byte +0x6C to 0x60 on sub-step 0. Every pass it then
        // lowers +0x6C by 8 (adding 0xF8 modulo 256). The first pass already takes it to 0x58, so
        // the twelfth pass reaches 0 and destroys the record; until then the step returns without
        // the box update.
        L_Step19:
            c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 != 0u)
            {
                c.V0 = 0x8u;
            }
            else
            {
                c.V0 = 0x8u;
                ram0000.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 0x60u;
                ram0000.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.V0 = ram0000.ReadU8(c.S1 + 0x6Cu);
            c.V0 = c.V0 + 0xF8u;
            ram0000.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ram0000.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 0x1u;
            // +0x54 is zeroed when bit 0 of the word at 0x8003C998 is set. Otherwise it gets the
            // half-word at 0x801808CC, the same address step 0 passes to RDAI_InitializeEntity.
            if (c.V0 != 0u)
            {
                ram0000.WriteU16(c.S1 + 0x54u, (ushort)0);
            }
            else
            {
                c.V0 = 0x80180000u;
                c.V0 = ram0000.ReadU16(c.V0 + 0x8CCu);
                ram0000.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            }
            c.V0 = ram0000.ReadU8(c.S1 + 0x6Cu);
            if (c.V0 != 0u) goto L_Return;
        // L_Destroy is shared by step 0's -1 index, steps 0x11 and 0x12 losing their parent, and
        // step 0x13 running out. It hands S1 to DestroyEntity_rdai and leaves by L_Return,
        // skipping the box update.
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x801C33DCu;
            DestroyEntity_rdai(c, m);
            goto L_Return;
        // Step 0xFF prints +0x56, sign-extended, with the format at 0x801B1248, then reads bits of
        // the half-word at 0x80097498. +0x30 and +0x2E act as latches. While bit 0x80 stays set,
        // +0x56 rises by 1 only once, and the latch clears when the bit clears. Bit 0x20 likewise
        // lowers +0x56 once, using +0x2E.
        L_Step255:
            c.A1 = (uint)(short)ram0000.ReadU16(c.S1 + 0x56u);
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 + 0x1248u;
            c.RA = 0x801C33F8u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x80u;
            if (c.V0 != 0u)
            {
                // While bit 0x80 is set and the latch at +0x30 is already on, the pass goes
                // straight to the box update, so the bit 0x20 test below is skipped on those
                // passes.
                c.V0 = ram0000.ReadU16(c.S1 + 0x30u);
                if (c.V0 != 0u) goto L_UpdateHitbox;
                c.V0 = ram0000.ReadU16(c.S1 + 0x56u);
                c.V1 = ram0000.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 | 0x1u;
                ram0000.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                ram0000.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
            }
            else
            {
                ram0000.WriteU16(c.S1 + 0x30u, (ushort)0);
            }
            c.V0 = 0x80090000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u)
            {
                c.V0 = ram0000.ReadU16(c.S1 + 0x2Eu);
                if (c.V0 == 0u)
                {
                    c.V0 = ram0000.ReadU16(c.S1 + 0x56u);
                    c.V1 = ram0000.ReadU16(c.S1 + 0x2Eu);
                    c.V0 = c.V0 - 0x1u;
                    c.V1 = c.V1 | 0x1u;
                    ram0000.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
                }
            }
            else
            {
                ram0000.WriteU16(c.S1 + 0x2Eu, (ushort)0);
            }
        // Box update: +0x56, read as signed, picks one of three bands. Below 0xD, including any
        // negative value: +0x10 = -6, +0x12 = 9, +0x46 = 0x14, +0x47 = 0x17. From 0xD to 0x10:
        // +0x10 = -0xB, +0x12 = -2 and the same two bytes. From 0x11 up: +0x10 = 0, +0x12 = -5,
        // +0x46 = 0xE, +0x47 = 0x16. Example: the 0x3A from step 3 lands in the third band.
        L_UpdateHitbox:
            c.V1 = (uint)(short)ram0000.ReadU16(c.S1 + 0x56u);
            c.V0 = (int)c.V1 < 0xD ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0xFFFFFFFAu;
            }
            else
            {
                c.V0 = 0xFFFFFFFAu;
                ram0000.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
                c.V0 = 0x9u;
                ram0000.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
                c.V0 = 0x14u;
                ram0000.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                c.V0 = 0x17u;
                goto L_StoreHitboxHeight;
            }
            c.V0 = (int)c.V1 < 0x11 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0xFFFFFFF5u;
            }
            else
            {
                c.V0 = 0xFFFFFFF5u;
                ram0000.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
                c.V0 = 0xFFFFFFFEu;
                ram0000.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
                c.V0 = 0x14u;
                ram0000.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                c.V0 = 0x17u;
                goto L_StoreHitboxHeight;
            }
            c.V0 = 0xFFFFFFFBu;
            ram0000.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
            c.V0 = 0xEu;
            ram0000.WriteU8(c.S1 + 0x46u, (byte)c.V0);
            c.V0 = 0x16u;
            ram0000.WriteU16(c.S1 + 0x10u, (ushort)0);
        L_StoreHitboxHeight:
            ram0000.WriteU8(c.S1 + 0x47u, (byte)c.V0);
            // Only a zero +0x30 walks the chain, and only that branch of step 0 builds one. The
            // first record gets +0x16 + 1 in +0xE and each linked record gets +0x16 + 2, matching
            // the set-up in step 0. The walk ends at the first zero link.
            c.V0 = ram0000.ReadU16(c.S1 + 0x30u);
            if (c.V0 == 0u)
            {
                c.V0 = ram0000.ReadU16(c.S1 + 0x16u);
                c.A2 = ram0000.ReadU32(c.S1 + 0x7Cu);
                c.V0 = c.V0 + 0x1u;
                goto L_PrimStore;
            L_PrimLoop:
                Interrupts.Poll(c, m);
                c.V0 = ram0000.ReadU16(c.S1 + 0x16u);
                c.V0 = c.V0 + 0x2u;
            L_PrimStore:
                ram0000.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                c.A2 = ram0000.ReadU32(c.A2);
                if (c.A2 != 0u)
                {
                    c.V0 = 0x3u;
                    goto L_PrimLoop;
                }
                c.V0 = 0x3u;
                // func_801C21E4 gets A0 = 0 when the step at +0x2C is 3 or 6, and A0 = 1 for any
                // other step.
                c.A0 = ram0000.ReadU16(c.S1 + 0x2Cu);
                if (c.A0 == c.V0)
                {
                    c.V0 = 0x6u;
                }
                else
                {
                    c.V0 = 0x6u;
                    if (c.A0 != c.V0)
                    {
                        c.A0 = 0x1u;
                        goto L_CallUpdate;
                    }
                    c.A0 = 0x1u;
                }
                c.A0 = 0u;
            L_CallUpdate:
                c.RA = 0x801C3560u;
                func_801C21E4(c, m);
            }
        // Reloads RA and S0 through S3 from the 0x28-byte frame and releases it; the S1-based
        // steps leave through here.
        L_Return:
            c.RA = ram0000.ReadU32(c.SP + 0x20u);
            c.S3 = ram0000.ReadU32(c.SP + 0x1Cu);
            c.S2 = ram0000.ReadU32(c.SP + 0x18u);
            c.S1 = ram0000.ReadU32(c.SP + 0x14u);
            c.S0 = ram0000.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        // The blocks from here on work on the record in S2 and share the exit at L_801C4554.
        // L_801C39A0 runs RDAI_InitializeEntity with 0x801808F0, hands 2 to 0x801B8684 and exits.
        L_801C39A0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x8F0u;
            c.RA = 0x801C39B0u;
            RDAI_InitializeEntity(c, m);
            c.A0 = 0x2u;
            c.RA = 0x801C39B8u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        // L_801C39C0 animates with 0x80181A38, the data every S2 block below also uses. It goes to
        // L_SetStep3 once the distance from RDAI_GetDistanceToPlayerX is below 0x80.
        L_801C39C0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C39D0u;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C39D8u;
            RDAI_GetDistanceToPlayerX(c, m);
            c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            if (c.V0 != 0u) goto L_SetStep3;
            goto L_801C4554;
        // L_801C39EC: sub-step 0 sets +0x80 to 0xC0 and advances. Each pass animates, calls
        // 0x801B7DF8 and stores the low bit of 0x801B7DB4's result in +0x14, keeping it in S3.
        L_801C39EC:
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 != 0u)
            {
                c.V1 = 0xC0u;
            }
            else
            {
                c.V1 = 0xC0u;
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C3A1Cu;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C3A24u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.RA = 0x801C3A2Cu;
            Dispatcher.Call(c, m, 0x801B7DB4u);
            // The aim point is offset from the record at 0x800733D8 by the angle at +0x8A. The X
            // offset is 80 × cos / 4096 and the Y offset 80 × sin / 4096 (5 × value << 4 >> 12),
            // and the Y offset is forced to zero or below. Example: cos = 4096 gives +80 on X.
            // +0x8A then grows by 8 per pass, so the offset turns each pass.
            c.S0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x8Au);
            c.S3 = c.V0 & 0x1u;
            ram0000.WriteU16(c.S2 + 0x14u, (ushort)c.S3);
            c.A0 = c.S0;
            c.RA = 0x801C3A40u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S1 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801C3A58u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S0 = (uint)((int)c.V1 >> 12);
            if ((int)c.S0 > 0)
            {
                c.S0 = 0u - c.S0;
            }
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DAu);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DEu);
            c.A0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
            c.A1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            c.S1 = c.S1 + c.V0;
            c.S0 = c.S0 + c.V1;
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 0x801C3AA0u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C3AB0u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Speed here is value << 16 >> 12, which is times 16 for values that fit in 16 bits.
            // Example: a cosine of 4096 stores 0x10000 in +0x8.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 12);
            ram0000.WriteU32(c.S2 + 0x8u, c.V0);
            c.RA = 0x801C3AC4u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 16;
            c.V1 = ram0000.ReadU16(c.S2 + 0x8Au);
            c.V0 = (uint)((int)c.V0 >> 12);
            ram0000.WriteU32(c.S2 + 0xCu, c.V0);
            c.V0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            c.V1 = c.V1 + 0x8u;
            ram0000.WriteU16(c.S2 + 0x8Au, (ushort)c.V1);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DAu);
            c.S3 = 0x80070000u;
            // S1 and S0 now hold the X and Y distance from this record to the record at
            // 0x800733D8, and S3 holds that record's +0x14. The block below runs only while the
            // two +0x14 values differ.
            c.S3 = ram0000.ReadU16(c.S3 + 0x33ECu);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)ram0000.ReadU16(c.A0 + 0x33DEu);
            c.S1 = c.V1 - c.V0;
            c.V0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
            c.V1 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.S3 == c.V1)
            {
                c.S0 = c.A0 - c.V0;
            }
            else
            {
                c.S0 = c.A0 - c.V0;
                c.S4 = 0x80070000u;
                // If bit 0x400 of the word at 0x80072F2C is set and |S1| < 0x40 and |S0| < 0x20, 8
                // goes to 0x801B8684. Separately, when either bit of 0x1800 is set and S0 + 0xC is
                // below 0x50 (unsigned), 9 goes to 0x801B8684; that is a Y distance from -0xC to
                // 0x43. Both calls can happen in one pass.
                c.S4 = ram0000.ReadU32(c.S4 + 0x2F2Cu);
                c.V0 = c.S4 & 0x400u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S4 & 0x1800u;
                }
                else
                {
                    c.V0 = c.S4 & 0x1800u;
                    if ((int)c.S1 >= 0)
                    {
                        c.V0 = c.S1;
                    }
                    else
                    {
                        c.V0 = c.S1;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S4 & 0x1800u;
                    }
                    else
                    {
                        c.V0 = c.S4 & 0x1800u;
                        if ((int)c.S0 >= 0)
                        {
                            c.V0 = c.S0;
                        }
                        else
                        {
                            c.V0 = c.S0;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S4 & 0x1800u;
                        }
                        else
                        {
                            c.V0 = c.S4 & 0x1800u;
                            c.A0 = 0x8u;
                            c.RA = 0x801C3B60u;
                            Dispatcher.Call(c, m, 0x801B8684u);
                            c.V0 = c.S4 & 0x1800u;
                        }
                    }
                }
                if (c.V0 == 0u)
                {
                    c.S0 = c.S0 + 0xCu;
                }
                else
                {
                    c.S0 = c.S0 + 0xCu;
                    c.V0 = c.S0 < 0x50u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x9u;
                        c.RA = 0x801C3B80u;
                        Dispatcher.Call(c, m, 0x801B8684u);
                    }
                }
            }
            // When +0x80 runs out, L_SetStep5 follows if +0x14 now equals the tracked record's
            // +0x14; otherwise 4 goes to 0x801B8684. From 0xC0 that takes 192 passes.
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801C4554;
            c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.V0 == c.S3) goto L_SetStep5;
            c.A0 = 0x4u;
            c.RA = 0x801C3BB4u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        // L_801C3BBC: sub-step 0 sets +0x14 from the low bit of 0x801B7DB4's result, and +0x8 to
        // 0x80000 or 0xFFF80000 depending on it. When the step at +0x2C is 9, it instead zeroes
        // +0x8 and sets +0xC to 0xFFFC0000. +0x80 = 0x20 counts the passes.
        L_801C3BBC:
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C3BD4u;
                Dispatcher.Call(c, m, 0x801B7DB4u);
                c.V0 = c.V0 & 0x1u;
                ram0000.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80000u;
                }
                else
                {
                    c.V0 = 0x80000u;
                    c.V0 = 0xFFF80000u;
                }
                ram0000.WriteU32(c.S2 + 0x8u, c.V0);
                c.V1 = ram0000.ReadU16(c.S2 + 0x2Cu);
                c.V0 = 0x9u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xFFFC0000u;
                }
                else
                {
                    c.V0 = 0xFFFC0000u;
                    ram0000.WriteU32(c.S2 + 0x8u, 0u);
                    ram0000.WriteU32(c.S2 + 0xCu, c.V0);
                }
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V1 = 0x20u;
                ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C3C30u;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C3C38u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            // Each pass +0x8 loses an eighth and +0xC a sixteenth; the arithmetic shifts keep the
            // sign. Example: 0x80000 becomes 0x70000, then 0x62000. After the 0x20 passes,
            // L_SetStep3 follows.
            c.V0 = ram0000.ReadU32(c.S2 + 0x8u);
            c.V1 = ram0000.ReadU32(c.S2 + 0xCu);
            c.A0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)((int)c.V1 >> 4);
            ram0000.WriteU32(c.S2 + 0x8u, c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V1 = c.V1 - c.A0;
            ram0000.WriteU32(c.S2 + 0xCu, c.V1);
            c.V0 = c.V0 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801C4554;
            goto L_SetStep3;
        // L_801C3C78 has three sub-steps: aim, close in, slow down. Sub-step 0 aims at the tracked
        // record's position from the point (X, Y + 0x18) and sets +0x80 to 0x50. It sets +0x14 to
        // 0 when +0x8 comes out positive and to 1 otherwise, then falls into sub-step 1.
        L_801C3C78:
            c.V1 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_801C4554;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto L_801C4554;
                    goto L_ChaseSlowdown;
                }
                c.A0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DAu);
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DEu);
                c.A1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
                c.A0 = c.A0 + 0x18u;
                c.A0 = c.V0 - c.A0;
                c.A1 = c.V1 - c.A1;
                c.RA = 0x801C3CDCu;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C3CECu;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Speed is 11 × value (2x + x, << 2, − x), then << 14 >> 12 for a further times 4,
                // giving 44 × value. A cosine of 4096 gives 0x2C000.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                ram0000.WriteU32(c.S2 + 0x8u, c.V1);
                c.RA = 0x801C3D10u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                ram0000.WriteU32(c.S2 + 0xCu, c.V1);
                c.V1 = ram0000.ReadU32(c.S2 + 0x8u);
                c.V0 = 0x50u;
                if ((int)c.V1 <= 0)
                {
                    ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                }
                else
                {
                    ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                    ram0000.WriteU16(c.S2 + 0x14u, (ushort)0);
                    goto L_ChaseNextSub;
                }
                c.V0 = 0x1u;
                ram0000.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
            L_ChaseNextSub:
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C3D6Cu;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C3D74u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            // S1 and S0 become how far the record has gone past the aim point in its direction of
            // travel. X is 4 minus the distance when +0x8 is positive and the distance plus 4
            // otherwise. Y is negated when +0xC is positive.
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)ram0000.ReadU16(c.A0 + 0x33DAu);
            c.V1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            c.V0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
            c.S1 = c.A0 - c.V1;
            c.V0 = c.V0 + 0x18u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)ram0000.ReadU16(c.V1 + 0x33DEu);
            c.A0 = ram0000.ReadU32(c.S2 + 0x8u);
            if ((int)c.A0 <= 0)
            {
                c.S0 = c.V1 - c.V0;
            }
            else
            {
                c.S0 = c.V1 - c.V0;
                c.S1 = c.S1 - 0x4u;
                c.S1 = 0u - c.S1;
                goto L_ChaseVertical;
            }
            c.S1 = c.S1 + 0x4u;
        L_ChaseVertical:
            c.V0 = ram0000.ReadU32(c.S2 + 0xCu);
            if ((int)c.V0 > 0)
            {
                c.S0 = 0u - c.S0;
            }
            // A zero +0x80 is set to 0xFFFF here and left to the closeness test. A nonzero one is
            // not counted down. Instead, going more than 0x20 past on either axis sets +0x80 to
            // 0x40 and advances to the slow-down sub-step.
            c.V0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x80u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = (int)c.S1 < 0x21 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V1 = 0x40u;
                }
                else
                {
                    c.V1 = 0x40u;
                    c.V0 = (int)c.S0 < 0x21 ? 1u : 0u;
                    if (c.V0 != 0u) goto L_ChaseCheckClose;
                }
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                goto L_ChaseCheckClose;
            }
            c.V0 = c.V1 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
        // Close means |Y| below 6 and |X| below 4 after the adjustments above; then 6 goes to
        // 0x801B8684.
        L_ChaseCheckClose:
            if ((int)c.S0 < 0)
            {
                c.S0 = 0u - c.S0;
            }
            if ((int)c.S1 >= 0)
            {
                c.V0 = (int)c.S0 < 0x6 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.S0 < 0x6 ? 1u : 0u;
                c.S1 = 0u - c.S1;
            }
            if (c.V0 == 0u)
            {
                c.V0 = (int)c.S1 < 0x4 ? 1u : 0u;
                goto L_801C4554;
            }
            c.V0 = (int)c.S1 < 0x4 ? 1u : 0u;
            if (c.V0 == 0u) goto L_801C4554;
            c.A0 = 0x6u;
            c.RA = 0x801C3E3Cu;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        // Slow-down: +0x8 and +0xC each lose a sixteenth per pass for the 0x40 passes set above,
        // then L_SetStep3 follows.
        L_ChaseSlowdown:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C3E54u;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C3E5Cu;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = ram0000.ReadU32(c.S2 + 0x8u);
            c.V1 = ram0000.ReadU32(c.S2 + 0xCu);
            c.A0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)((int)c.V1 >> 4);
            ram0000.WriteU32(c.S2 + 0x8u, c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V1 = c.V1 - c.A0;
            ram0000.WriteU32(c.S2 + 0xCu, c.V1);
            c.V0 = c.V0 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801C4554;
            goto L_SetStep3;
        // L_801C3E9C: sub-step 0 aims at the tracked record's X and its +0x6 minus 0x50 with the
        // 44× speed. It sets +0x80 to 0x200 and falls into sub-step 1.
        L_801C3E9C:
            c.V1 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_801C4554;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto L_FlyAroundAim;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto L_801C4554;
                    goto L_FlyAroundMove;
                }
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DEu);
                c.S1 = 0x80070000u;
                c.S1 = (uint)(short)ram0000.ReadU16(c.S1 + 0x33DAu);
                c.A0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
                c.A1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
                c.S0 = c.V0 - 0x50u;
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 0x801C3F08u;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C3F18u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                ram0000.WriteU32(c.S2 + 0x8u, c.V1);
                c.RA = 0x801C3F3Cu;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V1 = (uint)((int)c.V1 >> 12);
                ram0000.WriteU32(c.S2 + 0xCu, c.V1);
                c.V1 = 0x200u;
                ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C3F7Cu;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C3F84u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DAu);
            c.V1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            // S1 is the X distance to the tracked record, negated when +0x14 is zero. A positive
            // S1 advances to sub-step 2.
            c.A0 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.A0 != 0u)
            {
                c.S1 = c.V0 - c.V1;
            }
            else
            {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }
            if ((int)c.S1 > 0) goto L_NextSubStep;
            // Otherwise +0x80 drops by 1, and each time its low four bits reach zero the sub-step
            // goes back one. Sub-step 0 then re-aims on the next pass and resets +0x80 to 0x200.
            // Example: from 0x200 this happens on the pass that reaches 0x1F0. A +0x80 of exactly
            // zero goes to L_SetStep3.
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)((int)c.V1 >> 16);
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.S3 & 0xFu;
            if (c.V0 == 0u)
            {
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 - 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            if (c.S3 != 0u) goto L_801C4554;
            goto L_SetStep3;
        // Sub-step 2 aims at a point 0x40 to one side of the tracked record and 0x18 less on Y,
        // with the same 44× speed. The X offset is minus 0x40 when +0x14 is nonzero and plus 0x40
        // when zero. It then falls into sub-step 3.
        L_FlyAroundAim:
            c.S1 = 0x80070000u;
            c.S1 = (uint)(short)ram0000.ReadU16(c.S1 + 0x33DAu);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DEu);
            c.V1 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.V1 != 0u)
            {
                c.S0 = c.V0 - 0x18u;
            }
            else
            {
                c.S0 = c.V0 - 0x18u;
                c.S1 = c.S1 + 0x40u;
                goto L_FlyAroundTarget;
            }
            c.S1 = c.S1 - 0x40u;
        L_FlyAroundTarget:
            c.A0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x6u);
            c.A1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 0x801C4030u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C4040u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V1 = (uint)((int)c.V1 >> 12);
            ram0000.WriteU32(c.S2 + 0x8u, c.V1);
            c.RA = 0x801C4064u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V1 = (uint)((int)c.V1 >> 12);
            ram0000.WriteU32(c.S2 + 0xCu, c.V1);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        // Sub-step 3 moves and measures the signed X distance as sub-step 1 does. Beyond 0x40 it
        // goes to L_SetStep5. Otherwise it counts +0x80 down, stepping back to sub-step 2 to
        // re-aim every 16 counts and going to L_SetStep3 at zero.
        L_FlyAroundMove:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C409Cu;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C40A4u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)ram0000.ReadU16(c.V0 + 0x33DAu);
            c.V1 = (uint)(short)ram0000.ReadU16(c.S2 + 0x2u);
            c.A0 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.A0 != 0u)
            {
                c.S1 = c.V0 - c.V1;
            }
            else
            {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }
            c.V0 = (int)c.S1 < 0x41 ? 1u : 0u;
            if (c.V0 != 0u) goto L_FlyAroundTimer;
        // L_SetStep5 and L_SetStep3 are shared exits that hand 5 or 3 to 0x801B8684.
        L_SetStep5:
            c.A0 = 0x5u;
            c.RA = 0x801C40D8u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        L_FlyAroundTimer:
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)((int)c.V1 >> 16);
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.S3 & 0xFu;
            if (c.V0 == 0u)
            {
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 - 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            if (c.S3 != 0u) goto L_801C4554;
            goto L_SetStep3;
        // L_801C4124: sub-step 0 sets the hold offset +0x8C to 8 or -8 depending on +0x14, doubled
        // to ±0x10 when the tracked record's +0x14 differs. +0x8E is set to -0x18. If any bit of
        // 0x41C400F7 is set in the word at 0x80072F2C, 3 goes to 0x801B8684. Then +0x3C is
        // cleared, +0x88 is set to 0x20, and the block falls into the hold.
        L_801C4124:
            c.V1 = ram0000.ReadU16(c.S2 + 0x2Eu);
            if (c.V1 == 0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0) goto L_801C4554;
                goto L_GrabHold;
            }
            c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x33D8u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x8u;
            }
            else
            {
                c.V0 = 0x8u;
                c.V0 = 0xFFFFFFF8u;
            }
            ram0000.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
            c.V1 = ram0000.ReadU16(c.S0 + 0x14u);
            c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.V1 == c.V0)
            {
                c.V1 = 0x41C40000u;
            }
            else
            {
                c.V1 = 0x41C40000u;
                c.V0 = ram0000.ReadU16(c.S2 + 0x8Cu);
                c.V0 = c.V0 << 1;
                ram0000.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
            }
            c.V0 = 0xFFFFFFE8u;
            ram0000.WriteU16(c.S2 + 0x8Eu, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ram0000.ReadU32(c.V0 + 0x2F2Cu);
            c.V1 = c.V1 | 0xF7u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.A0 = 0x3u;
                c.RA = 0x801C41ACu;
                Dispatcher.Call(c, m, 0x801B8684u);
            }
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x20u;
            ram0000.WriteU16(c.S2 + 0x3Cu, (ushort)0);
            ram0000.WriteU16(c.S2 + 0x88u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        // Hold: each pass places this record at the tracked record's position plus +0x8C on X and
        // +0x8E on Y.
        L_GrabHold:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C41D4u;
            RDAI_AnimateEntity(c, m);
            c.V0 = 0x80070000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x33DAu);
            c.V1 = ram0000.ReadU16(c.S2 + 0x8Cu);
            c.A0 = ram0000.ReadU16(c.S2 + 0x8Eu);
            c.V0 = c.V0 + c.V1;
            ram0000.WriteU16(c.S2 + 0x2u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x33DEu);
            c.V1 = 0x80040000u;
            c.V1 = ram0000.ReadU32(c.V1 - 0x3668u);
            c.V0 = c.V0 + c.A0;
            // When the low four bits of the word at 0x8003C998 are zero, a record is requested
            // from 0x8007D858 to 0x8007EFD8. If one comes back, it is handed to 0x801B6CA4 with
            // 0x29.
            c.V1 = c.V1 & 0xFu;
            if (c.V1 != 0u)
            {
                ram0000.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
            }
            else
            {
                ram0000.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x1028u;
                c.RA = 0x801C4224u;
                RDAI_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 0x29u;
                }
                else
                {
                    c.A0 = 0x29u;
                    c.A1 = c.S0;
                    c.RA = 0x801C4238u;
                    Dispatcher.Call(c, m, 0x801B6CA4u);
                }
            }
            // The word at 0x80072EFC is set to 1 on every hold pass. The word at 0x80072EF4 is 0
            // when bit 0 of 0x8003C998 is clear; otherwise it is 0x80 or 0x20, chosen by the low
            // bit of Random_rdai.
            c.V0 = 0x80040000u;
            c.V0 = ram0000.ReadU32(c.V0 - 0x3668u);
            c.V1 = 0x1u;
            c.At = 0x80070000u;
            ram0000.WriteU32(c.At + 0x2EFCu, c.V1);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u)
            {
                c.RA = 0x801C4260u;
                Random_rdai(c, m);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80u;
                }
                else
                {
                    c.V0 = 0x80u;
                    c.At = 0x80070000u;
                    ram0000.WriteU32(c.At + 0x2EF4u, c.V0);
                    goto L_GrabCheckInput;
                }
                c.V0 = 0x20u;
                c.At = 0x80070000u;
                ram0000.WriteU32(c.At + 0x2EF4u, c.V0);
            }
            else
            {
                c.At = 0x80070000u;
                ram0000.WriteU32(c.At + 0x2EF4u, 0u);
            }
        // The top four bits of the half-word at 0x80097490 are compared with the value saved at
        // +0x84 on the last pass. Each change lowers +0x88, and reaching zero hands 7 to
        // 0x801B8684, so from 0x20 it takes 32 changes. The new bits are saved either way.
        L_GrabCheckInput:
            c.V0 = 0x80090000u;
            c.V0 = ram0000.ReadU16(c.V0 + 0x7490u);
            c.V1 = ram0000.ReadU32(c.S2 + 0x84u);
            c.S3 = c.V0 & 0xF000u;
            if (c.S3 != c.V1)
            {
                c.V0 = ram0000.ReadU16(c.S2 + 0x88u);
                c.V0 = c.V0 - 0x1u;
                ram0000.WriteU16(c.S2 + 0x88u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V1 = 0x41C40000u;
                    goto L_GrabStoreInput;
                }
                c.V1 = 0x41C40000u;
                c.A0 = 0x7u;
                c.RA = 0x801C42D4u;
                Dispatcher.Call(c, m, 0x801B8684u);
            }
            c.V1 = 0x41C40000u;
        L_GrabStoreInput:
            ram0000.WriteU32(c.S2 + 0x84u, c.S3);
            // The 0x41C400F7 mask on the word at 0x80072F2C also ends the hold by handing 7 to
            // 0x801B8684. This can follow the counter's own call in the same pass.
            c.V0 = 0x80070000u;
            c.V0 = ram0000.ReadU32(c.V0 + 0x2F2Cu);
            c.V1 = c.V1 | 0xF7u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) goto L_801C4554;
            c.A0 = 0x7u;
            c.RA = 0x801C42FCu;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        // L_801C4304: sub-step 0 sets +0x14 from the low bit of 0x801B7DB4's result and +0x8 to
        // 0x40000 or 0xFFFC0000 depending on it. +0xC is set to 0xFFFD8000 (-0x28000) and +0x80 to
        // 0x30.
        L_801C4304:
            c.V1 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_801C4554;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto L_RetreatTurn;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto L_801C4554;
                    goto L_RetreatMove;
                }
                c.RA = 0x801C4350u;
                Dispatcher.Call(c, m, 0x801B7DB4u);
                c.V0 = c.V0 & 0x1u;
                ram0000.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x40000u;
                }
                else
                {
                    c.V0 = 0x40000u;
                    c.V0 = 0xFFFC0000u;
                }
                ram0000.WriteU32(c.S2 + 0x8u, c.V0);
                c.V0 = 0xFFFD0000u;
                c.V0 = c.V0 | 0x8000u;
                ram0000.WriteU32(c.S2 + 0xCu, c.V0);
                c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
                c.V1 = 0x30u;
                ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            // Once +0x80, read as signed, has counted down below 0x28, +0x3C is set to 3 on every
            // pass.
            c.V0 = (uint)(short)ram0000.ReadU16(c.S2 + 0x80u);
            c.V0 = (int)c.V0 < 0x28 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x3u;
            }
            else
            {
                c.V0 = 0x3u;
                ram0000.WriteU16(c.S2 + 0x3Cu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C43B8u;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C43C0u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            // Both speeds lose an eighth per pass. When +0x80 reaches zero, the sub-step advances
            // through L_NextSubStep.
            c.V0 = ram0000.ReadU32(c.S2 + 0x8u);
            c.V1 = ram0000.ReadU32(c.S2 + 0xCu);
            c.A0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)((int)c.V1 >> 3);
            ram0000.WriteU32(c.S2 + 0x8u, c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V1 = c.V1 - c.A0;
            ram0000.WriteU32(c.S2 + 0xCu, c.V1);
            c.V0 = c.V0 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801C4554;
        L_NextSubStep:
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            goto L_801C4554;
        // Sub-step 2 sets +0x14 to the inverse of the low bit of 0x801B7DB4's result. +0x8 becomes
        // 0xFFFD8000 (-0x28000) when +0x14 is nonzero and 0x28000 when zero, then the block falls
        // into the move.
        L_RetreatTurn:
            c.RA = 0x801C4414u;
            Dispatcher.Call(c, m, 0x801B7DB4u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            ram0000.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x14u);
            if (c.V0 != 0u)
            {
                c.V0 = 0xFFFD0000u;
            }
            else
            {
                c.V0 = 0xFFFD0000u;
                c.V0 = 0x20000u;
            }
            c.V0 = c.V0 | 0x8000u;
            ram0000.WriteU32(c.S2 + 0x8u, c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        // Sub-step 3 keeps moving until the distance from RDAI_GetDistanceToPlayerX is 0x61 or
        // more, then goes to L_SetStep3.
        L_RetreatMove:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C445Cu;
            RDAI_AnimateEntity(c, m);
            c.RA = 0x801C4464u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.RA = 0x801C446Cu;
            RDAI_GetDistanceToPlayerX(c, m);
            c.V0 = (int)c.V0 < 0x61 ? 1u : 0u;
            if (c.V0 != 0u) goto L_801C4554;
        L_SetStep3:
            c.A0 = 0x3u;
            c.RA = 0x801C4480u;
            Dispatcher.Call(c, m, 0x801B8684u);
            goto L_801C4554;
        // L_801C4488: sub-step 0 sets byte +0x19 to 4, clears +0x3C, +0x8 and +0xC, sets +0x80 to
        // 0x30 and falls into the fall.
        L_801C4488:
            c.V1 = ram0000.ReadU16(c.S2 + 0x2Eu);
            if (c.V1 == 0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0) goto L_801C4554;
                goto L_DeathFall;
            }
            c.V0 = 0x4u;
            ram0000.WriteU8(c.S2 + 0x19u, (byte)c.V0);
            c.V0 = ram0000.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x30u;
            ram0000.WriteU16(c.S2 + 0x3Cu, (ushort)0);
            ram0000.WriteU32(c.S2 + 0x8u, 0u);
            ram0000.WriteU32(c.S2 + 0xCu, 0u);
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1u;
            ram0000.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        // Each pass adds 0x40 to +0x1E, calls 0x801B7DF8 and adds 0x800 to +0xC. After the 0x30
        // passes, +0xC has reached 0x18000.
        L_DeathFall:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1A38u;
            c.A1 = c.S2;
            c.RA = 0x801C44E0u;
            RDAI_AnimateEntity(c, m);
            c.V0 = ram0000.ReadU16(c.S2 + 0x1Eu);
            c.V0 = c.V0 + 0x40u;
            ram0000.WriteU16(c.S2 + 0x1Eu, (ushort)c.V0);
            c.RA = 0x801C44F4u;
            Dispatcher.Call(c, m, 0x801B7DF8u);
            c.V0 = ram0000.ReadU32(c.S2 + 0xCu);
            c.V1 = ram0000.ReadU16(c.S2 + 0x80u);
            c.V0 = c.V0 + 0x800u;
            c.V1 = c.V1 - 0x1u;
            ram0000.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u)
            {
                ram0000.WriteU32(c.S2 + 0xCu, c.V0);
            }
            else
            {
                ram0000.WriteU32(c.S2 + 0xCu, c.V0);
                // On the last pass, sound 0x658 plays and a record from the 0x8007D858 range is
                // made with 2 and +0x30 = 1 if one is free. S2 goes to DestroyEntity_rdai either
                // way.
                c.A0 = 0x658u;
                c.RA = 0x801C451Cu;
                RDAI_PlaySfxPositional(c, m);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C452Cu;
                RDAI_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 0x2u;
                }
                else
                {
                    c.A0 = 0x2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801C4544u;
                    RDAI_CreateEntityFromEntity(c, m);
                    c.V0 = 0x1u;
                    ram0000.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                }
                c.A0 = c.S2;
                c.RA = 0x801C4554u;
                DestroyEntity_rdai(c, m);
            }
        // Shared exit of the S2 blocks: reloads RA and S0 through S4 from SP + 0x18 to SP + 0x2C
        // and releases 0x30 bytes.
        L_801C4554:
            c.RA = ram0000.ReadU32(c.SP + 0x2Cu);
            c.S4 = ram0000.ReadU32(c.SP + 0x28u);
            c.S3 = ram0000.ReadU32(c.SP + 0x24u);
            c.S2 = ram0000.ReadU32(c.SP + 0x20u);
            c.S1 = ram0000.ReadU32(c.SP + 0x1Cu);
            c.S0 = ram0000.ReadU32(c.SP + 0x18u);
            c.SP = c.SP + 0x30u;
        }
    }
}
