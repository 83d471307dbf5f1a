/*
 * Runs one update of a step-driven object and keeps all of its state in emulated registers and
 * RAM. The halfword at +44 is the step. It selects a handler through a table of addresses. Steps
 * 10 and above, and the end of steps 0 and 1, go straight to a shared tail. The handlers fill and
 * animate a chain of 52-byte records in the array at 0x80086FEC; the index of the chain's first
 * record is stored at +100, and each record's first word links to the next. Some steps draw text
 * into the buffer at 0x8007EFE4 with RNO4_BlitChar and pass it to LoadTPage. Counters at +124,
 * +128, +130 and +134 pace how long each step lasts. The object is destroyed through
 * DestroyEntity_rno4 when its step finishes or its timer runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)] 
        public static void RNO4_EntityRelicOrb(CpuContext c, IMemory m) {PSMemory ram = (PSMemory)m;
            // Reserves an 80-byte frame. Offsets 48..72 hold the saved S0-S5 and RA. 32..39 hold a
            // four-halfword rectangle for ClearImage. 40 holds a halfword whose address goes to
            // RNO4_BlitChar, and 16..24 carry extra LoadTPage arguments.
            c.SP = c.SP - 80;
            ram.WriteU32(c.SP + 52, c.S1);                                    // $S1, ??? = [$SP + 0x34]
            // S1 stays the object base from here through L23, so every "+N" store in that half is
            // relative to it.
            c.S1 = c.A0;                                        // $S1 = $A0
            ram.WriteU32(c.SP + 72, c.RA);                                    // $RA, ??? = [$SP + 0x48]
            ram.WriteU32(c.SP + 68, c.S5);                                    // $S5, ??? = [$SP + 0x44]
            ram.WriteU32(c.SP + 64, c.S4);                                    // $S4, ??? = [$SP + 0x40]
            ram.WriteU32(c.SP + 60, c.S3);                                    // $S3, ??? = [$SP + 0x3c]
            ram.WriteU32(c.SP + 56, c.S2);                                    // $S2, ??? = [$SP + 0x38]
            ram.WriteU32(c.SP + 48, c.S0);                                    // $S0, ??? = [$SP + 0x30]
            // The low 15 bits of the halfword at +48 become S4, which later indexes tables by that
            // value. The halfword at +44 is the current step.
            c.V0 = ram.ReadU16(c.S1+48);                   // lhu $V0, 0x30($S1)
            c.V1 = ram.ReadU16(c.S1+44);                   // lhu $V1, 0x2c($S1)
            // Both branches compute the same S4. Step 0 skips the +72 check and reaches the table
            // with index 0.
            if (c.V1 == 0)
            {
                c.S4 = c.V0 & 0x7FFF;                           // andi $S4, $V0, 7fff
            }
            else
            {
                c.S4 = c.V0 & 0x7FFF;                           // andi $S4, $V0, 7fff
                // Steps 1 to 4 are checked against byte +72, while step 5 and above jump straight
                // to L0 with the "below 10" test already in V0.
                c.V0 = (c.V1 < 5) ? 1U : 0U;                          // sltiu $V0, $V1, 5
                if (c.V0 == 0)
                {
                    c.V0 = (c.V1 < 10) ? 1U : 0U;
                    goto L0;
                }
                c.V0 = (c.V1 < 10) ? 1U : 0U;
                c.V0 = ram.ReadU8(c.S1+72);                    // lbu $V0, 0x48($S1)
                // A nonzero byte at +72 forces the step to 5: it is written to +44 and read back,
                // so memory and V1 agree. Example: step 3 with +72 set dispatches through entry 5
                // this call and stays at 5 afterwards.
                if (c.V0 == 0)
                {
                    c.V0 = 5;                                       // addiu $V0, $ZERO, 5
                }
                else
                {
                    c.V0 = 5;                                       // addiu $V0, $ZERO, 5
                    ram.WriteU16(c.S1 + 44, (ushort)(c.V0));            // sh $V0, 0x2c($S1)
                    c.V1 = ram.ReadU16(c.S1+44);                   // lhu $V1, 0x2c($S1)
                }
            }
            // Only steps 0..9 use the table. A step of 10 or more leaves V0 at 0 and goes to L19,
            // which runs the shared tail without any step handler.
            c.V0 = (c.V1 < 10) ? 1U : 0U;
            L0:
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;                               // sll $V0, $V1, 2
                goto L19;
            }
            c.V0 = c.V1 << 2;                               // sll $V0, $V1, 2
            // The table at 0x801C459C holds one 32-bit address per step, four bytes apart. For
            // example, step 2 reads the word at 0x801C45A4.
            c.At = 0x801C0000;                           // lui $AT, 0x801c
            c.At += c.V0;                                 // addu $AT, $AT, $V0
            c.V0 = ram.ReadU32(c.At+17820);                // lw $V0, 0x459c($AT)
            // The loaded address is matched against the known handler starts. The nested ranges
            // only shorten the comparisons, and each match jumps to the label that holds that
            // handler's body.
            uint dispatchJr1 = c.V0;
            if (dispatchJr1 <= 0x801D08B4) {
                if (dispatchJr1 <= 0x801D057C) {
                    if (dispatchJr1 == 0x801D034C) { goto L1; }
                    if (dispatchJr1 == 0x801D051C) { goto L5; }
                    if (dispatchJr1 == 0x801D057C) { goto L6; }
                } else {
                    if (dispatchJr1 == 0x801D073C) { goto L10; }
                    if (dispatchJr1 == 0x801D0804) { goto L11; }
                    if (dispatchJr1 == 0x801D08B4) { goto L12; }
                }
            } else if (dispatchJr1 <= 0x801D0F08) {
                if (dispatchJr1 == 0x801D0A2C) { goto L16; }
                if (dispatchJr1 == 0x801D0B8C) { goto L19; }
                if (dispatchJr1 == 0x801D0F08) { goto L24; }
            } else if (dispatchJr1 <= 0x801D11C8) {
                if (dispatchJr1 == 0x801D0FEC) { goto L25; }
                if (dispatchJr1 == 0x801D11C8) { goto L27; }
            } else {
                if (dispatchJr1 == 0x801D12A0) { goto L28; }
                if (dispatchJr1 == 0x801D13A4) { goto L31; }
            }
            // dispatch fallback: no static target encoded; Call returns and we skip the
            // rest of this function's static continuation.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Step-0 handler. Bit 0 of the byte at 0x80097964 plus the id decides at once whether
            // the object is removed: if it is set, L17 destroys the object and nothing else is set
            // up.
            L1:
            c.V0 = c.S4 & 0xFFFF;                           // andi $V0, $S4, ffff
            c.At = 0x80090000;                           // lui $AT, 0x8009
            c.At += c.V0;                                 // addu $AT, $AT, $V0
            c.V0 = ram.ReadU8(c.At+31076);                 // lbu $V0, 0x7964($AT)
            c.V0 = c.V0 & 1;                                // andi $V0, $V0, 1
            if (c.V0 != 0)
            {
                goto L17;
            }
            // RNO4_InitializeEntity receives 0x80180AE8 in A0. S0 is cleared first because it
            // becomes the slot counter for the scan below.
            c.A0 = 0x80180000;                           // lui $A0, 0x8018
            c.A0 += 2792;                                 // addiu $A0, $A0, 0xae8
            c.S0 = 0;                                       // $S0 = 00000000
            c.RA = 0x801D037C;
            RNO4_InitializeEntity(c, m);
            // S5 points at 0x801DDBD4, a table of halfword slots. Entries that are nonzero count
            // as taken, and entries here are written with 16 when claimed.
            c.S5 = 0x801E0000;                           // lui $S5, 0x801e
            c.S5 -= 9260;                                 // addiu $S5, $S5, 0xdbd4
            c.V0 = c.S0 << 16;
            // Shifting S0 left by 16 and then arithmetically right by 15 yields 2*S0, the byte
            // offset of entry S0. The loop stops at the first zero entry with S0 as its index. If
            // entries 0..30 are all nonzero, S0 ends at 31.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);              // sra $V0, $V0, 15
                c.V0 += c.S5;                                 // addu $V0, $V0, $S5
                c.V0 = ram.ReadU16(c.V0);                      // lhu $V0, 0x0($V0)
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 1;                                // addiu $V0, $S0, 1
                    goto L2;
                }
                c.V0 = c.S0 + 1;                                // addiu $V0, $S0, 1
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;                              // sll $V0, $V0, 16
                c.V0 = (uint)((int)c.V0 >> 16);              // sra $V0, $V0, 16
                c.V0 = ((int)c.V0 < 31) ? 1U : 0U;                         // slti $V0, $V0, 31
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;                              // sll $V0, $S0, 16
            }
            c.V0 = c.S0 << 16;                              // sll $V0, $S0, 16
            // Recomputes the signed slot in S3 no matter which way the scan ended, so the break
            // path and the found path share one test.
            L2:
            c.V0 = c.S0 << 16;                              // sll $V0, $S0, 16
            c.S3 = (uint)((int)c.V0 >> 16);              // sra $S3, $V0, 16
            c.V0 = ((int)c.S3 < 31) ? 1U : 0U;                         // slti $V0, $S3, 31
            // With no free slot (S3 of 31), the step is written back as 0 and the method returns,
            // so the next call repeats the scan from the start.
            if (c.V0 == 0)
            {
                c.A0 = 4;                                       // addiu $A0, $ZERO, 4
            }
            else
            {
                c.A0 = 4;                                       // addiu $A0, $ZERO, 4
                // Calls the routine whose address is stored at 0x8003C7B8 with A0=4 and A1=7. Its
                // result is sign-extended from 16 bits into S2. A result of -1 takes the same
                // reset-to-step-0 exit as a full slot table.
                c.V0 = 0x80040000;                           // lui $V0, 0x8004
                c.V0 = ram.ReadU32(c.V0 - 14408);               // lw $V0, -0x3848($V0)
                c.A1 = 7;                                       // addiu $A1, $ZERO, 7
                c.RA = 0x801D03E0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;                              // sll $V0, $V0, 16
                c.S2 = (uint)((int)c.V0 >> 16);              // sra $S2, $V0, 16
                c.V0 = 0xFFFFFFFF;                          // addiu $V0, $ZERO, -1
                if (c.S2 != c.V0)
                {
                    // V1 is loaded on both branches so the flag value 0x800000 is ready for the OR
                    // at L3.
                    c.V1 = 0x800000;                            // lui $V1, 0x80
                    goto L3;
                }
                c.V1 = 0x800000;                            // lui $V1, 0x80
            }
            ram.WriteU16(c.S1 + 44, (ushort)(0));               // sh $ZERO, 0x2c($S1)
            goto L23;
            // On success, the record index goes to +100 and the slot to +140, and bit 0x800000 is
            // set in the word at +52. The slot entry S5[S3] is then set to 16 so later scans skip
            // it.
            L3:
            c.V0 = ram.ReadU32(c.S1+52);                   // lw $V0, 0x34($S1)
            ram.WriteU32(c.S1 + 100, c.S2);                     // sw $S2, 0x64($S1)
            ram.WriteU16(c.S1 + 140, (ushort)(c.S0));           // sh $S0, 0x8c($S1)
            c.V0 = c.V0 | c.V1;                             // or $V0, $V0, $V1
            ram.WriteU32(c.S1 + 52, c.V0);                      // sw $V0, 0x34($S1)
            c.V0 = c.S3 << 1;                               // sll $V0, $S3, 1
            c.V0 += c.S5;                                 // addu $V0, $V0, $S5
            c.V1 = 16;                                      // addiu $V1, $ZERO, 16
            ram.WriteU16(c.V0, (ushort)(c.V1));                 // sh $V1, 0x0($V0)
            // The word at 0x8003C850 points to a table with 16 bytes per id. The halfwords at +8
            // and +10 of entry id*16 become A0 and A1 for the routine stored at 0x8003C82C, with
            // the slot as A2.
            c.V1 = 0x80040000;                           // lui $V1, 0x8004
            c.V1 = ram.ReadU32(c.V1 - 14256);               // lw $V1, -0x37b0($V1)
            c.V0 = c.S4 << 4;                               // sll $V0, $S4, 4
            c.V0 += c.V1;                                 // addu $V0, $V0, $V1
            c.A0 = ram.ReadU16(c.V0+8);                    // lhu $A0, 0x8($V0)
            c.A1 = ram.ReadU16(c.V0+10);                   // lhu $A1, 0xa($V0)
            c.V0 = 0x80040000;                           // lui $V0, 0x8004
            c.V0 = ram.ReadU32(c.V0 - 14292);               // lw $V0, -0x37d4($V0)
            c.A2 = c.S3;
            c.RA = 0x801D044C;
            Dispatcher.Call(c, m, c.V0);
            // Builds the record address 0x80086FEC + 52*S2 as ((3*S2 << 2) + S2) << 2. For
            // example, index 3 gives 156 bytes, so 0x80087088. Every later step repeats this
            // formula from the index saved at +100.
            c.V0 = c.S2 << 1;                               // sll $V0, $S2, 1
            c.V0 += c.S2;                                 // addu $V0, $V0, $S2
            c.V0 = c.V0 << 2;                               // sll $V0, $V0, 2
            c.V0 += c.S2;                                 // addu $V0, $V0, $S2
            c.V0 = c.V0 << 2;                               // sll $V0, $V0, 2
            c.V1 = 0x80080000;                           // lui $V1, 0x8008
            c.V1 += 28652;                                // addiu $V1, $V1, 0x6fec
            c.A2 = c.V0 + c.V1;                           // addu $A2, $V0, $V1
            // The sum is zero only if the address wraps, so the walk below normally runs at least
            // once.
            if (c.A2 == 0)
            {
                c.A3 = 0;                                       // addiu $A3, $ZERO, 0x0
            }
            else
            {
                c.A3 = 0;                                       // addiu $A3, $ZERO, 0x0
                // Derives per-slot byte values from the slot number. The column is (slot & 7)*16
                // and the row is ((slot >> 3) & 3)*16, each offset by 1 and 15. Example: slot 10
                // gives T0=33, A1=47, A0=145 and V1=159, and +14 gets 10+464=474.
                c.T3 = 8;                                       // addiu $T3, $ZERO, 8
                c.T2 = 26;                                      // addiu $T2, $ZERO, 1a
                c.T1 = c.S0 + 464;                            // addiu $T1, $S0, 1d0
                c.V1 = c.S0;
                c.V0 = c.V1 & 7;                                // andi $V0, $V1, 7
                c.V0 = c.V0 << 4;                               // sll $V0, $V0, 4
                c.T0 = c.V0 | 1;                                // ori $T0, $V0, 1
                c.A1 = c.V0 | 15;                               // ori $A1, $V0, f
                c.V1 = c.V1 & 24;                               // andi $V1, $V1, 18
                c.V1 = c.V1 << 1;                               // sll $V1, $V1, 1
                c.A0 = c.V1 | 129;                              // ori $A0, $V1, 81
                c.V1 = c.V1 | 143;                              // ori $V1, $V1, 8f
                // Walks the chain through the link word at +0 until it reads 0. Only the first
                // record (A3==0) gets the full field setup with +50=6. Every later record just
                // gets +50=8. All of them get +38=126.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 == 0)
                    {
                        c.V0 = 6;                                       // addiu $V0, $ZERO, 6
                    }
                    else
                    {
                        c.V0 = 6;                                       // addiu $V0, $ZERO, 6
                        ram.WriteU16(c.A2 + 50, (ushort)(c.T3));            // sh $T3, 0x32($A2)
                        goto L4;
                    }
                    ram.WriteU16(c.A2 + 26, (ushort)(c.T2));            // sh $T2, 0x1a($A2)
                    ram.WriteU16(c.A2 + 14, (ushort)(c.T1));            // sh $T1, 0xe($A2)
                    ram.WriteU8(c.A2 + 36, (byte)(c.T0));               // sb $T0, 0x24($A2)
                    ram.WriteU8(c.A2 + 12, (byte)(c.T0));               // sb $T0, 0xc($A2)
                    ram.WriteU8(c.A2 + 48, (byte)(c.A1));               // sb $A1, 0x30($A2)
                    ram.WriteU8(c.A2 + 24, (byte)(c.A1));               // sb $A1, 0x18($A2)
                    ram.WriteU8(c.A2 + 25, (byte)(c.A0));               // sb $A0, 0x19($A2)
                    ram.WriteU8(c.A2 + 13, (byte)(c.A0));               // sb $A0, 0xd($A2)
                    ram.WriteU8(c.A2 + 49, (byte)(c.V1));               // sb $V1, 0x31($A2)
                    ram.WriteU8(c.A2 + 37, (byte)(c.V1));               // sb $V1, 0x25($A2)
                    ram.WriteU16(c.A2 + 50, (ushort)(c.V0));            // sh $V0, 0x32($A2)
                    L4:
                    c.V0 = 126;                                     // addiu $V0, $ZERO, 7e
                    ram.WriteU16(c.A2 + 38, (ushort)(c.V0));            // sh $V0, 0x26($A2)
                    c.A2 = ram.ReadU32(c.A2);                      // lw $A2, 0x0($A2)
                    if (c.A2 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1;                                // addiu $A3, $A3, 0x1
                }
                c.A3 = c.A3 + 1;                                // addiu $A3, $A3, 0x1
            }
            // Stores the starting values that L5 animates. The halfword store keeps 0x8000 at +4,
            // the word at +12 starts at 16384, the countdown at +144 starts at 64, and the step at
            // +148 starts at -512.
            c.V0 = 0xFFFF8000;
            ram.WriteU16(c.S1 + 4, (ushort)(c.V0));             // sh $V0, 0x4($S1)
            c.V0 = 16384;                                   // addiu $V0, $ZERO, 4000
            ram.WriteU32(c.S1 + 12, c.V0);                      // sw $V0, 0xc($S1)
            c.V0 = 64;                                      // addiu $V0, $ZERO, 40
            ram.WriteU16(c.S1 + 144, (ushort)(c.V0));           // sh $V0, 0x90($S1)
            c.V0 = 0xFFFFFE00;
            ram.WriteU32(c.S1 + 148, c.V0);                     // sw $V0, 0x94($S1)
            goto L19;
            // Moves the word at +12 by the signed step at +148 on each call. When the +144
            // countdown reaches 0, it reloads 64 and negates the step. Example: 16384 falls by 512
            // for 64 calls to -16384, then climbs back over the next 64.
            L5:
            c.V0 = ram.ReadU32(c.S1+12);                   // lw $V0, 0xc($S1)
            c.V1 = ram.ReadU16(c.S1+144);                  // lhu $V1, 0x90($S1)
            c.A0 = ram.ReadU32(c.S1+148);                  // lw $A0, 0x94($S1)
            c.V1 = c.V1 - 1;                                // addiu $V1, $V1, ffff
            c.V0 += c.A0;                                 // addu $V0, $V0, $A0
            ram.WriteU16(c.S1 + 144, (ushort)(c.V1));           // sh $V1, 0x90($S1)
            c.V1 = c.V1 & 0xFFFF;                           // andi $V1, $V1, ffff
            if (c.V1 != 0)
            {
                // Both branches store the updated +12 value. The else branch also resets the
                // countdown and reverses the direction.
                ram.WriteU32(c.S1 + 12, c.V0);                  // sw $V0, 0xc($S1)
            }
            else
            {
                ram.WriteU32(c.S1 + 12, c.V0);                      // sw $V0, 0xc($S1)
                c.V0 = ram.ReadU32(c.S1+148);                  // lw $V0, 0x94($S1)
                c.V1 = 64;                                      // addiu $V1, $ZERO, 40
                ram.WriteU16(c.S1 + 144, (ushort)(c.V1));           // sh $V1, 0x90($S1)
                c.V0 = 0 - c.V0;                              // subu $V0, $ZERO, $V0
                ram.WriteU32(c.S1 + 148, c.V0);                     // sw $V0, 0x94($S1)
            }
            c.RA = 0x801D055C;
            // After the fixed call to 0x801CD9B0, the slot saved at +140 is marked with 16 again
            // in the same halfword table at 0x801DDBD4, found as 0x801E0000 - 9260 + 2*slot.
            Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = (uint)(short)ram.ReadU16(c.S1+140);     // lh $V0, 0x8c($S1)
            c.V1 = 16;                                      // addiu $V1, $ZERO, 10
            c.V0 = c.V0 << 1;                               // sll $V0, $V0, 1
            c.At = 0x801E0000;                           // lui $AT, 0x801e
            c.At += c.V0;                                 // addu $AT, $AT, $V0
            ram.WriteU16(c.At - 9260, (ushort)(c.V1));          // sh $V1, -0x242c($AT)
            goto L19;
            L6:
            c.S0 = c.S4 & 0xFFFF;                           // andi $S0, $S4, ffff
            c.A0 = c.S0;
            c.V0 = 0x80040000;                           // lui $V0, 0x8004
            c.V0 = ram.ReadU32(c.V0 - 14264);               // lw $V0, -0x37b8($V0)
            c.A1 = 0x2000;                                  // addiu $A1, $ZERO, 2000
            c.RA = 0x801D0598;
            Dispatcher.Call(c, m, c.V0);
            // Both outcomes reach L7 with A0 = SP+32 and A1 = 0, which are the first two
            // ClearImage arguments.
            c.V0 = (c.S0 < 22) ? 1U : 0U;                         // sltiu $V0, $S0, 16
            if (c.V0 != 0)
            {
                c.A0 = c.SP + 32;                                      // addiu $A0, $SP, 0x20
            }
            else
            {
                c.A0 = c.SP + 32;                                      // addiu $A0, $SP, 0x20
                c.V0 = (c.S0 < 20) ? 1U : 0U;                         // sltiu $V0, $S0, 14
                if (c.V0 == 0)
                {
                    c.A1 = 0;                                       // addiu $A1, $ZERO, 0x0
                    goto L7;
                }
                c.A1 = 0;                                       // addiu $A1, $ZERO, 0x0
                c.At = 0x80090000;                           // lui $AT, 0x8009
                c.At += c.S0;                                 // addu $AT, $AT, $S0
                c.V0 = ram.ReadU8(c.At+31076);                 // lbu $V0, 0x7964($AT)
                c.V0 = c.V0 ^ 2;                                // xori $V0, $V0, 2
                c.At = 0x80090000;                           // lui $AT, 0x8009
                c.At += c.S0;                                 // addu $AT, $AT, $S0
                ram.WriteU8(c.At + 31076, (byte)(c.V0));            // sb $V0, 0x7964($AT)
            }
            c.A1 = 0;                                       // addiu $A1, $ZERO, 0x0
            L7:
            c.A2 = 0;                                       // addiu $A2, $ZERO, 0x0
            c.A3 = 0;                                       // addiu $A3, $ZERO, 0x0
            // Sets bit 0x10000 in the word at +52 before the rectangle is built.
            c.V0 = ram.ReadU32(c.S1+52);                   // lw $V0, 0x34($S1)
            c.V1 = 0x10000;                                 // lui $V1, 0x1
            c.V0 = c.V0 | c.V1;                             // or $V0, $V0, $V1
            ram.WriteU32(c.S1 + 52, c.V0);                      // sw $V0, 0x34($S1)
            // The rectangle at SP+32 is built as halfwords x=0, y=256, w=64, h=16, stored out of
            // order. ClearImage then gets its address with A1 to A3 all zero.
            c.V0 = 256;                                     // addiu $V0, $ZERO, 100
            ram.WriteU16(c.SP + 34, (ushort)(c.V0));            // sh $V0, 0x22($SP)
            c.V0 = 64;                                      // addiu $V0, $ZERO, 40
            ram.WriteU16(c.SP + 36, (ushort)(c.V0));            // sh $V0, 0x24($SP)
            c.V0 = 16;                                      // addiu $V0, $ZERO, 10
            ram.WriteU16(c.SP + 32, (ushort)(0));               // sh $ZERO, 0x20($SP)
            ram.WriteU16(c.SP + 38, (ushort)(c.V0));            // sh $V0, 0x26($SP)
            c.RA = 0x801D060C;
            SoTN_main.ClearImage(c, m);
            // These registers hold the values the record loop stores: T0=16, A0=128 and A1=167,
            // which is the point every non-first record collapses to.
            c.A3 = 0;                                       // addiu $A3, $ZERO, 0x0
            c.T0 = 16;                                      // addiu $T0, $ZERO, 10
            c.A0 = 128;                                     // addiu $A0, $ZERO, 80
            c.V1 = ram.ReadU32(c.S1+100);                  // lw $V1, 0x64($S1)
            c.A1 = 167;                                     // addiu $A1, $ZERO, a7
            c.V0 = c.V1 << 1;                               // sll $V0, $V1, 1
            c.V0 += c.V1;                                 // addu $V0, $V0, $V1
            c.V0 = c.V0 << 2;                               // sll $V0, $V0, 2
            c.V0 += c.V1;                                 // addu $V0, $V0, $V1
            c.V0 = c.V0 << 2;                               // sll $V0, $V0, 2
            c.V1 = 0x80080000;                           // lui $V1, 0x8008
            c.V1 += 28652;                                // addiu $V1, $V1, 0x6fec
            c.A2 = c.V0 + c.V1;                           // addu $A2, $V0, $V1
            // Runs exactly three times (A3 = 0, 1, 2) and follows the link after each pass without
            // checking for 0, so the chain must hold at least three records.
            do
            {
                Interrupts.Poll(c, m);
                // Record 0 gets byte +7=6, +10=160, byte +24=240, +14=417, +38=510, +8 and +26 =
                // 16, bytes +12 and +13 = 0, byte +25=16, and +50=8. Records 1 and 2 get byte +7=3
                // and all four corner pairs set to (128,167).
                if (c.A3 != 0)
                {
                    c.V0 = 3;                                       // addiu $V0, $ZERO, 3
                }
                else
                {
                    c.V0 = 3;                                       // addiu $V0, $ZERO, 3
                    c.V0 = 6;                                       // addiu $V0, $ZERO, 6
                    ram.WriteU8(c.A2 + 7, (byte)(c.V0));                // sb $V0, 0x7($A2)
                    c.V0 = 160;                                     // addiu $V0, $ZERO, a0
                    ram.WriteU16(c.A2 + 10, (ushort)(c.V0));            // sh $V0, 0xa($A2)
                    c.V0 = 240;                                     // addiu $V0, $ZERO, f0
                    ram.WriteU8(c.A2 + 24, (byte)(c.V0));               // sb $V0, 0x18($A2)
                    c.V0 = 417;                                     // addiu $V0, $ZERO, 1a1
                    ram.WriteU16(c.A2 + 14, (ushort)(c.V0));            // sh $V0, 0xe($A2)
                    c.V0 = 510;                                     // addiu $V0, $ZERO, 1fe
                    ram.WriteU16(c.A2 + 38, (ushort)(c.V0));            // sh $V0, 0x26($A2)
                    c.V0 = 8;                                       // addiu $V0, $ZERO, 8
                    ram.WriteU16(c.A2 + 26, (ushort)(c.T0));            // sh $T0, 0x1a($A2)
                    ram.WriteU16(c.A2 + 8, (ushort)(c.T0));             // sh $T0, 0x8($A2)
                    ram.WriteU8(c.A2 + 12, (byte)(0));                  // sb $ZERO, 0xc($A2)
                    ram.WriteU8(c.A2 + 13, (byte)(0));                  // sb $ZERO, 0xd($A2)
                    ram.WriteU8(c.A2 + 25, (byte)(c.T0));               // sb $T0, 0x19($A2)
                    goto L9;
                }
                ram.WriteU8(c.A2 + 7, (byte)(c.V0));                // sb $V0, 0x7($A2)
                c.V0 = 1;                                       // addiu $V0, $ZERO, 1
                ram.WriteU16(c.A2 + 44, (ushort)(c.A0));            // sh $A0, 0x2c($A2)
                ram.WriteU16(c.A2 + 32, (ushort)(c.A0));            // sh $A0, 0x20($A2)
                ram.WriteU16(c.A2 + 20, (ushort)(c.A0));            // sh $A0, 0x14($A2)
                ram.WriteU16(c.A2 + 8, (ushort)(c.A0));             // sh $A0, 0x8($A2)
                ram.WriteU16(c.A2 + 46, (ushort)(c.A1));            // sh $A1, 0x2e($A2)
                ram.WriteU16(c.A2 + 34, (ushort)(c.A1));            // sh $A1, 0x22($A2)
                ram.WriteU16(c.A2 + 22, (ushort)(c.A1));            // sh $A1, 0x16($A2)
                ram.WriteU16(c.A2 + 10, (ushort)(c.A1));            // sh $A1, 0xa($A2)
                ram.WriteU8(c.A2 + 40, (byte)(0));                  // sb $ZERO, 0x28($A2)
                ram.WriteU8(c.A2 + 28, (byte)(0));                  // sb $ZERO, 0x1c($A2)
                ram.WriteU8(c.A2 + 16, (byte)(0));                  // sb $ZERO, 0x10($A2)
                ram.WriteU8(c.A2 + 4, (byte)(0));                   // sb $ZERO, 0x4($A2)
                ram.WriteU8(c.A2 + 41, (byte)(0));                  // sb $ZERO, 0x29($A2)
                ram.WriteU8(c.A2 + 29, (byte)(0));                  // sb $ZERO, 0x1d($A2)
                ram.WriteU8(c.A2 + 17, (byte)(0));                  // sb $ZERO, 0x11($A2)
                ram.WriteU8(c.A2 + 5, (byte)(0));                   // sb $ZERO, 0x5($A2)
                ram.WriteU8(c.A2 + 42, (byte)(0));                  // sb $ZERO, 0x2a($A2)
                ram.WriteU8(c.A2 + 30, (byte)(0));                  // sb $ZERO, 0x1e($A2)
                ram.WriteU8(c.A2 + 18, (byte)(0));                  // sb $ZERO, 0x12($A2)
                // Record 1 puts 128 into bytes +6/+18/+30/+42 and record 2 into bytes
                // +5/+17/+29/+41. The other group stays zeroed. Both then get +38=509 and +50=17.
                if (c.A3 != c.V0)
                {
                    ram.WriteU8(c.A2 + 6, (byte)(0));               // sb $ZERO, 0x6($A2)
                }
                else
                {
                    ram.WriteU8(c.A2 + 6, (byte)(0));                   // sb $ZERO, 0x6($A2)
                    ram.WriteU8(c.A2 + 42, (byte)(c.A0));               // sb $A0, 0x2a($A2)
                    ram.WriteU8(c.A2 + 30, (byte)(c.A0));               // sb $A0, 0x1e($A2)
                    ram.WriteU8(c.A2 + 18, (byte)(c.A0));               // sb $A0, 0x12($A2)
                    ram.WriteU8(c.A2 + 6, (byte)(c.A0));                // sb $A0, 0x6($A2)
                    goto L8;
                }
                ram.WriteU8(c.A2 + 41, (byte)(c.A0));               // sb $A0, 0x29($A2)
                ram.WriteU8(c.A2 + 29, (byte)(c.A0));               // sb $A0, 0x1d($A2)
                ram.WriteU8(c.A2 + 17, (byte)(c.A0));               // sb $A0, 0x11($A2)
                ram.WriteU8(c.A2 + 5, (byte)(c.A0));                // sb $A0, 0x5($A2)
                L8:
                c.V0 = 509;                                     // addiu $V0, $ZERO, 1fd
                ram.WriteU16(c.A2 + 38, (ushort)(c.V0));            // sh $V0, 0x26($A2)
                c.V0 = 17;                                      // addiu $V0, $ZERO, 11
                L9:
                ram.WriteU16(c.A2 + 50, (ushort)(c.V0));            // sh $V0, 0x32($A2)
                c.A2 = ram.ReadU32(c.A2);                      // lw $A2, 0x0($A2)
                c.A3 = c.A3 + 1;                                // addiu $A3, $A3, 0x1
                c.V0 = ((int)c.A3 < 3) ? 1U : 0U;                          // slti $V0, $A3, 3
            } while (c.V0 != 0);
            // Advances the step by one through the shared store at L15.
            c.V0 = ram.ReadU16(c.S1+44);                   // lhu $V0, 0x2c($S1)
            c.V0 = c.V0 + 1;                                // addiu $V0, $V0, 0x1
            goto L15;
            L10:
            c.S0 = 0;                                       // addiu $S0, $ZERO, 0
            c.S3 = 0x80080000;                           // lui $S3, 0x8008
            c.S3 = c.S3 - 4124;                           // addiu $S3, $S3, 0xefe4
            c.V0 = c.S3;
            c.A0 = 0x80180000;                           // lui $A0, 0x8018
            // A0 gets the pointer word at 0x8018209C, the first zero-terminated string. S0 counts
            // how many terminators have been met, and the halfword at SP+40 starts at 0.
            c.A0 = ram.ReadU32(c.A0 + 8348);               // lw $A0, 0x209c($A0)
            c.A3 = 3071;                                    // addiu $A3, $ZERO, bff
            ram.WriteU16(c.SP + 40, (ushort)(0));               // sh $ZERO, 0x28($SP)
            while (true)
            {
                Interrupts.Poll(c, m);
                ram.WriteU8(c.V0, (byte)(0));                       // sb $ZERO, 0x0($V0)
                c.A3 = c.A3 - 1;                                // addiu $A3, $A3, ffff
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1;                                // addiu $V0, $V0, 0x1
            }
            c.V0 = c.V0 + 1;                                // addiu $V0, $V0, 0x1
            ram.WriteU16(c.SP + 40, (ushort)(0));               // sh $ZERO, 0x28($SP)
            c.S2 = c.S4 << 4;                               // sll $S2, $S4, 4
            // Each nonzero byte goes to RNO4_BlitChar with A0 = the string, A1 = SP+40, A2 = the
            // buffer and A3 = 192, and the returned V0 becomes the next A0. The first zero byte
            // switches A0 to the pointer at offset 0 of the id's 16-byte entry in the table at
            // 0x8003C850. The second zero byte ends the loop.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.A0);                       // lbu $V0, 0x0($A0)
                if (c.V0 != 0)
                {
                    c.A1 = c.SP + 40;                                      // addiu $A1, $SP, 0x28
                }
                else
                {
                    c.A1 = c.SP + 40;                                      // addiu $A1, $SP, 0x28
                    if (c.S0 != 0)
                    {
                        c.S0 = 1;                                       // addiu $S0, $ZERO, 1
                        break;
                    }
                    c.S0 = 1;                                       // addiu $S0, $ZERO, 1
                    c.V0 = 0x80040000;                           // lui $V0, 0x8004
                    c.V0 = ram.ReadU32(c.V0 - 14256);               // lw $V0, -0x37b0($V0)
                    c.V0 = c.S2 + c.V0;                           // addu $V0, $S2, $V0
                    c.A0 = ram.ReadU32(c.V0);                      // lw $A0, 0x0($V0)
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192;                                     // addiu $A3, $ZERO, c0
                c.RA = 0x801D07B4;
                RNO4_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer, three zero registers and the stack words 256, 384 and 16.
            c.A0 = c.S3;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.V0 = 256;
            ram.WriteU32(c.SP + 16, c.V0);
            c.V0 = 384;
            ram.WriteU32(c.SP + 20, c.V0);
            c.V0 = 16;
            ram.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801D07E8;
            SoTN_main.LoadTPage(c, m);
            // Clears +124 so the next step's counter starts at 0, copies the halfword left at
            // SP+40 into +126 for L16, and advances the step.
            c.V0 = ram.ReadU16(c.S1+44);
            ram.WriteU16(c.S1 + 124, (ushort)(0));
            c.V1 = ram.ReadU16(c.SP+40);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S1 + 126, (ushort)(c.V1));
            ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L19;
            L11:
            c.V1 = ram.ReadU32(c.S1+100);
            c.A3 = 0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A2 = ram.ReadU32(c.At+28652);
            do
            {
                Interrupts.Poll(c, m);
                // Each call moves the second record's +22 by -4, +46 by +2, +32 by -3 and +44 by
                // +3. It moves the third record's +22 by -2, +46 by +4, +8 by -3 and +20 by +3.
                // After 8 calls from (128,167), the second record spans x 104..152 and y 135..183.
                if (c.A3 == 0)
                {
                    c.A0 = ram.ReadU16(c.A2+22);
                    c.A1 = ram.ReadU16(c.A2+46);
                    c.V0 = ram.ReadU16(c.A2+32);
                    c.V1 = ram.ReadU16(c.A2+44);
                    c.A0 = c.A0 - 4;
                    c.A1 = c.A1 + 2;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    ram.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    ram.WriteU16(c.A2 + 44, (ushort)(c.V1));
                }
                else
                {
                    c.A0 = ram.ReadU16(c.A2+22);
                    c.A1 = ram.ReadU16(c.A2+46);
                    c.V0 = ram.ReadU16(c.A2+8);
                    c.V1 = ram.ReadU16(c.A2+20);
                    c.A0 = c.A0 - 2;
                    c.A1 = c.A1 + 4;
                    c.V0 = c.V0 - 3;
                    c.V1 = c.V1 + 3;
                    ram.WriteU16(c.A2 + 8, (ushort)(c.V0));
                    ram.WriteU16(c.A2 + 20, (ushort)(c.V1));
                }
                // Copies the new top and bottom values to the paired halfwords at +10 and +34, so
                // each record's two upper corners and two lower corners stay level.
                ram.WriteU16(c.A2 + 22, (ushort)(c.A0));
                ram.WriteU16(c.A2 + 10, (ushort)(c.A0));
                ram.WriteU16(c.A2 + 46, (ushort)(c.A1));
                ram.WriteU16(c.A2 + 34, (ushort)(c.A1));
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < 2) ? 1U : 0U;
            } while (c.V0 != 0);
            goto L14;
            L12:
            c.A3 = 0;
            c.A2 = 0x92490000;
            c.A1 = ram.ReadU16(c.S1+124);
            c.A2 = c.A2 | 0x2493;
            c.V0 = c.A1 + 1;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            long mult1 = (long)(int)c.A0 * (int)c.A2;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            // T1 = 128 - 12*(c+1) and T0 = 128 + 12*(c+1). At c=0 these are 116 and 140; at c=7
            // they are 32 and 224.
            c.V0 = 128;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128;
            c.V1 = ram.ReadU32(c.S1+100);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            // Starts from the first record's link, then runs three passes (A3 = 0, 1, 2) over the
            // second, third and fourth records without checking for 0.
            c.A2 = ram.ReadU32(c.At+28652);
            c.V0 = c.HI;
            c.V0 += c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // The second record gets x +32 = 104+q, +44 = 152-q, +20 = T1 and +8 = T0, where q
                // is the quotient. The other two records get the same values with those pairs
                // swapped. At c=0, +32 and +44 keep the 104 and 152 left by L11.
                if (c.A3 != 0)
                {
                    c.V0 = c.A0 + 104;
                }
                else
                {
                    c.V0 = c.A0 + 104;
                    ram.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    c.V0 = 152;
                    c.V0 = c.V0 - c.A0;
                    ram.WriteU16(c.A2 + 20, (ushort)(c.T1));
                    ram.WriteU16(c.A2 + 8, (ushort)(c.T0));
                    ram.WriteU16(c.A2 + 44, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At += c.A1;
                    // A1 holds 2*c, so each table is read by counter. The second record takes its
                    // y values from 0x801820B0 and 0x801820A0, the others from 0x801820C0 and
                    // 0x801820D0. Each value is increased by 167.
                    c.V0 = ram.ReadU16(c.At+8368);
                    c.V0 = c.V0 + 167;
                    ram.WriteU16(c.A2 + 22, (ushort)(c.V0));
                    ram.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = ram.ReadU8(c.A2+42);
                    c.At = 0x80180000;
                    c.At += c.A1;
                    c.V1 = ram.ReadU16(c.At+8352);
                    // Lowers one byte by 16 on each call, +42 for the second record and +17 for
                    // the others, and copies it to its paired byte.
                    c.V0 = c.V0 - 16;
                    c.V1 = c.V1 + 167;
                    ram.WriteU8(c.A2 + 42, (byte)(c.V0));
                    ram.WriteU8(c.A2 + 30, (byte)(c.V0));
                    goto L13;
                }
                ram.WriteU16(c.A2 + 8, (ushort)(c.V0));
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                ram.WriteU16(c.A2 + 20, (ushort)(c.V0));
                ram.WriteU16(c.A2 + 44, (ushort)(c.T1));
                ram.WriteU16(c.A2 + 32, (ushort)(c.T0));
                c.At = 0x80180000;
                c.At += c.A1;
                c.V0 = ram.ReadU16(c.At+8384);
                c.V0 = c.V0 + 167;
                ram.WriteU16(c.A2 + 22, (ushort)(c.V0));
                ram.WriteU16(c.A2 + 10, (ushort)(c.V0));
                c.V0 = ram.ReadU8(c.A2+17);
                c.At = 0x80180000;
                c.At += c.A1;
                c.V1 = ram.ReadU16(c.At+8400);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                ram.WriteU8(c.A2 + 17, (byte)(c.V0));
                ram.WriteU8(c.A2 + 5, (byte)(c.V0));
                L13:
                ram.WriteU16(c.A2 + 46, (ushort)(c.V1));
                ram.WriteU16(c.A2 + 34, (ushort)(c.V1));
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < 3) ? 1U : 0U;
            } while (c.V0 != 0);
            L14:
            c.V0 = ram.ReadU16(c.S1+124);
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != c.V1)
            {
                goto L19;
            }
            c.V0 = ram.ReadU16(c.S1+44);
            ram.WriteU16(c.S1 + 124, (ushort)(0));
            c.V0 = c.V0 + 1;
            L15:
            ram.WriteU16(c.S1 + 44, (ushort)(c.V0));            // sh $V0, 0x2c($S1)
            goto L19;
            L16:
            c.V1 = ram.ReadU32(c.S1+100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A2 = c.V0 + c.V1;
            c.V1 = ram.ReadU16(c.S1+126);
            c.V0 = 128;
            ram.WriteU16(c.A2 + 50, (ushort)(0));
            c.V0 = c.V0 - c.V1;
            ram.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S1+124);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S1+124);
            // Counter values 1..96 keep the object for another call. On the 97th call of this step
            // the count reaches 97 and control falls into L17.
            c.V0 = (c.V0 < 97) ? 1U : 0U;
            if (c.V0 != 0)
            {
                goto L19;
            }
            L17:
            c.A0 = c.S1;
            c.RA = 0x801D0A94;
            DestroyEntity_rno4(c, m);
            goto L23;
            L18:
            Interrupts.Poll(c, m);
            c.V0 = 26;
            ram.WriteU16(c.A2 + 26, (ushort)(c.V0));
            c.V0 = 433;
            ram.WriteU16(c.A2 + 14, (ushort)(c.V0));
            c.V0 = 16;
            ram.WriteU8(c.A2 + 48, (byte)(c.V0));
            ram.WriteU8(c.A2 + 24, (byte)(c.V0));
            c.V0 = 80;
            ram.WriteU8(c.A2 + 25, (byte)(c.V0));
            ram.WriteU8(c.A2 + 13, (byte)(c.V0));
            c.V0 = 96;
            ram.WriteU8(c.A2 + 36, (byte)(0));
            ram.WriteU8(c.A2 + 12, (byte)(0));
            ram.WriteU8(c.A2 + 49, (byte)(c.V0));
            ram.WriteU8(c.A2 + 37, (byte)(c.V0));
            c.V1 = ram.ReadU16(c.S1+130);
            c.S0 = ram.ReadU16(c.S1+2);
            c.V1 = c.V1 & 7;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = ram.ReadU16(c.At+8416);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6;
            c.V0 = c.V0 + 6;
            ram.WriteU16(c.A2 + 32, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 8, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 44, (ushort)(c.V0));
            ram.WriteU16(c.A2 + 20, (ushort)(c.V0));
            c.S0 = ram.ReadU16(c.S1+6);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = ram.ReadU16(c.At+8432);
            c.V0 = 128;
            ram.WriteU8(c.A2 + 40, (byte)(c.V0));
            ram.WriteU8(c.A2 + 28, (byte)(c.V0));
            ram.WriteU8(c.A2 + 16, (byte)(c.V0));
            ram.WriteU8(c.A2 + 4, (byte)(c.V0));
            ram.WriteU8(c.A2 + 41, (byte)(c.V0));
            ram.WriteU8(c.A2 + 29, (byte)(c.V0));
            ram.WriteU8(c.A2 + 17, (byte)(c.V0));
            ram.WriteU8(c.A2 + 5, (byte)(c.V0));
            ram.WriteU8(c.A2 + 42, (byte)(c.V0));
            ram.WriteU8(c.A2 + 30, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6;
            c.V1 = c.V1 + 6;
            ram.WriteU16(c.A2 + 22, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 10, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 46, (ushort)(c.V1));
            ram.WriteU16(c.A2 + 34, (ushort)(c.V1));
            ram.WriteU8(c.A2 + 18, (byte)(c.V0));
            ram.WriteU8(c.A2 + 6, (byte)(c.V0));
            c.V0 = 127;
            ram.WriteU16(c.A2 + 38, (ushort)(c.V0));
            c.V0 = 55;
            ram.WriteU8(c.A2 + 19, (byte)(0));
            ram.WriteU16(c.A2 + 50, (ushort)(c.V0));
            goto L20;
            L19:
            c.V0 = ram.ReadU16(c.S1+44);
            c.V0 = (c.V0 < 2) ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L22;
            }
            c.A1 = 0x80040000;
            c.A1 = ram.ReadU16(c.A1 - 13928);
            c.A0 = c.S1;
            c.RA = 0x801D0BB0;
            RNO4_BlinkItem(c, m);
            c.V0 = ram.ReadU32(c.S1+100);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 += 28652;
            c.A2 = c.V1 + c.V0;
            // Three link hops from the first record reach the fourth: A3 goes 2, 1, 0, -1, and the
            // walk stops after the third hop.
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            // A nonzero +128 is counted down at L21. At zero, up to four records from the fourth
            // are checked for +50 == 8, and the first match is filled at L18. Either way L20
            // reloads +128 with 4 and advances +130, so a new quad is tried every fifth call.
            c.V0 = ram.ReadU16(c.S1+128);
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto L21;
            }
            c.A3 = 0;
            c.V1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A2+50);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1;
                    goto L18;
                }
                c.A3 = c.A3 + 1;
                c.A2 = ram.ReadU32(c.A2);
                c.V0 = ((int)c.A3 < 4) ? 1U : 0U;
            } while (c.V0 != 0);
            L20:
            c.V0 = ram.ReadU16(c.S1+130);
            c.V1 = 4;
            ram.WriteU16(c.S1 + 128, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S1 + 130, (ushort)(c.V0));
            goto L22;
            L21:
            c.V0 = ram.ReadU16(c.S1+128);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.S1 + 128, (ushort)(c.V0));
            L22:
            c.V0 = ram.ReadU32(c.S1+100);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 += 28652;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = ram.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0)
            {
                c.A3 = 8;
            }
            else
            {
                c.A3 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.A2+50);
                    if (c.V0 != c.A3)
                    {
                        c.V0 = ram.ReadU8(c.A2+19);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0)
                        {
                            c.V1 = ram.ReadU16(c.A2+22);
                            c.A0 = ram.ReadU16(c.A2+46);
                            c.V0 = c.V1 - 1;
                            ram.WriteU16(c.A2 + 22, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            ram.WriteU16(c.A2 + 10, (ushort)(c.V1));
                            ram.WriteU16(c.A2 + 46, (ushort)(c.V0));
                            ram.WriteU16(c.A2 + 34, (ushort)(c.A0));
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.A2+46);
                            c.V1 = ram.ReadU16(c.A2+32);
                            c.A0 = ram.ReadU16(c.A2+44);
                            c.V0 = c.V0 - 2;
                            ram.WriteU16(c.A2 + 46, (ushort)(c.V0));
                            ram.WriteU16(c.A2 + 34, (ushort)(c.V0));
                            c.V0 = c.V1 + 1;
                            ram.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            ram.WriteU16(c.A2 + 8, (ushort)(c.V1));
                            ram.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            ram.WriteU16(c.A2 + 20, (ushort)(c.A0));
                        }
                        // Lowers each of the three color bytes at +40, +41 and +42 by 6 and copies
                        // them to their paired bytes, then raises the age at +19. When the age
                        // reaches 17, +50 is set to 8 and the record is free again. Example: 128
                        // falls to 26 after 17 calls.
                        c.V1 = ram.ReadU8(c.A2+40);
                        c.A0 = ram.ReadU8(c.A2+41);
                        c.V0 = ram.ReadU8(c.A2+19);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        ram.WriteU8(c.A2 + 19, (byte)(c.V0));
                        c.V0 = ram.ReadU8(c.A2+42);
                        c.A1 = ram.ReadU8(c.A2+19);
                        c.A0 = c.A0 - 6;
                        ram.WriteU8(c.A2 + 40, (byte)(c.V1));
                        ram.WriteU8(c.A2 + 28, (byte)(c.V1));
                        ram.WriteU8(c.A2 + 16, (byte)(c.V1));
                        ram.WriteU8(c.A2 + 4, (byte)(c.V1));
                        ram.WriteU8(c.A2 + 41, (byte)(c.A0));
                        ram.WriteU8(c.A2 + 29, (byte)(c.A0));
                        ram.WriteU8(c.A2 + 17, (byte)(c.A0));
                        ram.WriteU8(c.A2 + 5, (byte)(c.A0));
                        c.V0 = c.V0 - 6;
                        c.A1 = (c.A1 < 17) ? 1U : 0U;
                        ram.WriteU8(c.A2 + 42, (byte)(c.V0));
                        ram.WriteU8(c.A2 + 30, (byte)(c.V0));
                        ram.WriteU8(c.A2 + 18, (byte)(c.V0));
                        if (c.A1 != 0)
                        {
                            ram.WriteU8(c.A2 + 6, (byte)(c.V0));
                        }
                        else
                        {
                            ram.WriteU8(c.A2 + 6, (byte)(c.V0));
                            ram.WriteU16(c.A2 + 50, (ushort)(c.A3));
                        }
                    }
                    c.A2 = ram.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
            L23:
            c.RA = ram.ReadU32(c.SP+72);
            c.S5 = ram.ReadU32(c.SP+68);
            c.S4 = ram.ReadU32(c.SP+64);
            c.S3 = ram.ReadU32(c.SP+60);
            c.S2 = ram.ReadU32(c.SP+56);
            c.S1 = ram.ReadU32(c.SP+52);
            c.S0 = ram.ReadU32(c.SP+48);
            c.SP = c.SP + 80;
            return;
            L24:
            c.A0 = 0x80180000;
            c.A0 += 2792;
            c.RA = 0x801D0F18;
            RNO4_InitializeEntity(c, m);
            // Sets bit 0x10000 and toggles bit 0x8000000 in the word at +52. A zero halfword at
            // +48 becomes 96, which L31 later compares with its counter.
            c.V1 = 0x10000;
            c.V0 = ram.ReadU32(c.S0+52);
            c.A0 = ram.ReadU16(c.S0+48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0)
            {
                ram.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                ram.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 96;
                ram.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            // Uses the same routine at 0x8003C7B8, this time with A1=3. A result of -1 writes step
            // 0 and leaves, so the setup is attempted again on the next call.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 0x801D0F58;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                ram.WriteU16(c.S0 + 44, (ushort)(0));
                goto L32;
            }
            // After the record address is computed and the index saved at +100, every record in
            // the chain gets +50=8 before the text data is read.
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S0+52);
            c.V1 = 0x800000;
            ram.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0)
            {
                ram.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                ram.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    c.A1 = ram.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // +124 holds a pointer to byte data. Its first byte is copied to +128 and its second
            // to +130, and the pointer is advanced by 2 so that L27 reads the string that follows.
            c.A0 = ram.ReadU32(c.S0+124);
            c.V0 = ram.ReadU8(c.A0);
            ram.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = ram.ReadU32(c.S0+124);
            c.V1 = ram.ReadU8(c.A0+1);
            c.V0 = c.V0 + 2;
            ram.WriteU32(c.S0 + 124, c.V0);
            ram.WriteU16(c.S0 + 130, (ushort)(c.V1));
            goto L32;
            L25:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            ram.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 64;
            ram.WriteU16(c.SP + 32, (ushort)(0));
            ram.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0+130);
            c.A3 = 0;
            ram.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 0x801D101C;
            SoTN_main.ClearImage(c, m);
            c.V1 = ram.ReadU32(c.S0+100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0)
            {
                c.A2 = 0;
            }
            else
            {
                c.A2 = 0;
                c.A0 = 128;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first record is anchored at (+2 - (+128 >> 1), +6 - (+130 >> 1)) with
                    // size bytes +24/+25 taken from +128/+130, and gets +50=8. Later records get
                    // byte +7=3, +38=508 and +50=17.
                    if (c.A2 != 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = 6;
                        ram.WriteU8(c.A1 + 7, (byte)(c.V0));
                        c.V0 = 16;
                        ram.WriteU16(c.A1 + 26, (ushort)(c.V0));
                        c.V0 = ram.ReadU16(c.S0+128);
                        c.V1 = ram.ReadU16(c.S0+2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 8, (ushort)(c.V1));
                        c.V0 = ram.ReadU16(c.S0+130);
                        c.V1 = ram.ReadU16(c.S0+6);
                        ram.WriteU8(c.A1 + 12, (byte)(0));
                        ram.WriteU8(c.A1 + 13, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        c.V0 = ram.ReadU8(c.S0+128);
                        ram.WriteU8(c.A1 + 24, (byte)(c.V0));
                        c.V1 = ram.ReadU8(c.S0+130);
                        c.V0 = 417;
                        ram.WriteU16(c.A1 + 14, (ushort)(c.V0));
                        c.V0 = 509;
                        ram.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        c.V0 = 8;
                        ram.WriteU16(c.A1 + 50, (ushort)(c.V0));
                        ram.WriteU8(c.A1 + 25, (byte)(c.V1));
                        goto L26;
                    }
                    ram.WriteU8(c.A1 + 7, (byte)(c.V0));
                    // Later records span x from +2 - w/2 - 4 to +2 + w/2 + 4. Example: center 100
                    // and width 40 give 76..124. Record 1 sits at y = +6 - h/2 - 4 and colors
                    // bytes +6..+42. Others sit at +6 + h/2 + 4 and color bytes +5..+41.
                    c.V1 = ram.ReadU16(c.S0+128);
                    c.V0 = ram.ReadU16(c.S0+2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                    ram.WriteU16(c.A1 + 32, (ushort)(c.V0));
                    ram.WriteU16(c.A1 + 8, (ushort)(c.V0));
                    c.V1 = ram.ReadU16(c.S0+128);
                    c.V0 = ram.ReadU16(c.S0+2);
                    ram.WriteU8(c.A1 + 40, (byte)(0));
                    ram.WriteU8(c.A1 + 28, (byte)(0));
                    ram.WriteU8(c.A1 + 16, (byte)(0));
                    ram.WriteU8(c.A1 + 4, (byte)(0));
                    ram.WriteU8(c.A1 + 41, (byte)(0));
                    ram.WriteU8(c.A1 + 29, (byte)(0));
                    ram.WriteU8(c.A1 + 17, (byte)(0));
                    ram.WriteU8(c.A1 + 5, (byte)(0));
                    ram.WriteU8(c.A1 + 42, (byte)(0));
                    ram.WriteU8(c.A1 + 30, (byte)(0));
                    ram.WriteU8(c.A1 + 18, (byte)(0));
                    ram.WriteU8(c.A1 + 6, (byte)(0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                    ram.WriteU16(c.A1 + 44, (ushort)(c.V0));
                    ram.WriteU16(c.A1 + 20, (ushort)(c.V0));
                    c.V0 = 1;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = ram.ReadU16(c.S0+130);
                        c.V0 = ram.ReadU16(c.S0+6);
                        ram.WriteU8(c.A1 + 42, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 30, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 18, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V1 = ram.ReadU16(c.S0+130);
                        c.V0 = ram.ReadU16(c.S0+6);
                        ram.WriteU8(c.A1 + 41, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 29, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 17, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                    }
                    ram.WriteU16(c.A1 + 46, (ushort)(c.V0));
                    ram.WriteU16(c.A1 + 34, (ushort)(c.V0));
                    ram.WriteU16(c.A1 + 22, (ushort)(c.V0));
                    ram.WriteU16(c.A1 + 10, (ushort)(c.V0));
                    c.V0 = 508;
                    ram.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 17;
                    ram.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    L26:
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // Raises the step by one and stores it through L30.
            c.V0 = ram.ReadU16(c.S0+44);
            c.V0 = c.V0 + 1;
            goto L30;
            L27:
            c.V0 = ram.ReadU16(c.S0+128);
            c.V1 = ram.ReadU16(c.S0+130);
            c.V0 = c.V0 >> 1;
            long mult2 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = ram.ReadU32(c.S0+124);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                ram.WriteU16(c.SP + 40, (ushort)(0));
            }
            else
            {
                ram.WriteU16(c.SP + 40, (ushort)(0));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    ram.WriteU8(c.S1, (byte)(0));
                    c.V0 = ram.ReadU16(c.S0+128);
                    c.V1 = ram.ReadU16(c.S0+130);
                    c.V0 = c.V0 >> 1;
                    long mult3 = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)mult3;
                    c.HI = (uint)(mult3 >> 32);
                    c.A2 = c.A2 + 1;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                }
                c.S1 = c.S1 + 1;
                c.S1 = c.S2;
            }
            // Renders the string at +124. Byte 0 ends it. Byte 1 resets SP+40 and moves output to
            // w*8 bytes past the buffer start. Any other byte goes to RNO4_BlitChar with the row
            // stride w/2 in A3.
            c.S3 = 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.A0);
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                    break;
                }
                c.A1 = 0;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40;
                }
                else
                {
                    c.A1 = c.SP + 40;
                    c.V0 = ram.ReadU16(c.S0+128);
                    c.A0 = c.A0 + 1;
                    ram.WriteU16(c.SP + 40, (ushort)(0));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = ram.ReadU16(c.S0+128);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801D1268;
                RNO4_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer with A1 to A3 at 0 and stack words 384, w and h. Then L29
            // clears +134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384;
            ram.WriteU32(c.SP + 16, c.V0);
            c.V0 = ram.ReadU16(c.S0+128);
            c.A2 = 0;
            ram.WriteU32(c.SP + 20, c.V0);
            c.V0 = ram.ReadU16(c.S0+130);
            c.A3 = 0;
            ram.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801D1298;
            SoTN_main.LoadTPage(c, m);
            goto L29;
            L28:
            c.V0 = ram.ReadU16(c.S0+134);
            c.V1 = ram.ReadU32(c.S0+100);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A1 = ram.ReadU32(c.At+28652);
            if (c.A1 == 0)
            {
                c.A2 = 0;
            }
            else
            {
                c.A2 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The second record's bottom edge becomes +10 + offset and its byte +18 drops
                    // by 16. Later records' top edge becomes +34 - offset and their byte +41 drops
                    // by 16.
                    if (c.A2 == 0)
                    {
                        c.V0 = ram.ReadU16(c.S0+130);
                        c.V1 = ram.ReadU16(c.S0+134);
                        c.V0 = c.V0 + 8;
                        long mult4 = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)mult4;
                        c.HI = (uint)(mult4 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = ram.ReadU16(c.A1+10);
                        c.A0 = ram.ReadU8(c.A1+18);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16;
                        ram.WriteU16(c.A1 + 46, (ushort)(c.V1));
                        ram.WriteU16(c.A1 + 34, (ushort)(c.V1));
                        ram.WriteU8(c.A1 + 18, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 6, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.S0+130);
                        c.V1 = ram.ReadU16(c.S0+134);
                        c.V0 = c.V0 + 8;
                        long mult4 = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)mult4;
                        c.HI = (uint)(mult4 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = ram.ReadU16(c.A1+34);
                        c.A0 = ram.ReadU8(c.A1+41);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16;
                        ram.WriteU16(c.A1 + 22, (ushort)(c.V1));
                        ram.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        ram.WriteU8(c.A1 + 41, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 29, (byte)(c.A0));
                    }
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // When the count reaches 8, L29 resets it and advances the step. Until then the call
            // just returns.
            c.V1 = ram.ReadU16(c.S0+134);
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                goto L32;
            }
            L29:
            c.V0 = ram.ReadU16(c.S0+44);
            ram.WriteU16(c.S0 + 134, (ushort)(0));
            c.V0 = c.V0 + 1;
            L30:
            ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L32;
            L31:
            c.V1 = ram.ReadU32(c.S0+100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            ram.WriteU16(c.At + 28702, (ushort)(0));
            c.V0 = ram.ReadU16(c.S0+134);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V1 = ram.ReadU16(c.S0+134);
            c.V0 = ram.ReadU16(c.S0+48);
            c.V0 = (c.V0 < c.V1) ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801D13FC;
                DestroyEntity_rno4(c, m);
            }
            L32:
            c.RA = ram.ReadU32(c.SP+72);
            c.S3 = ram.ReadU32(c.SP+68);
            c.S2 = ram.ReadU32(c.SP+64);
            c.S1 = ram.ReadU32(c.SP+60);
            c.S0 = ram.ReadU32(c.SP+56);
            c.SP = c.SP + 80;
        }
    }
}
