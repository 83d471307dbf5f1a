/*
 * Runs one call of a step-driven routine for the record whose address arrives in A0, working
 * through the register fields of c and PSMemory reads and writes. The u16 at +44 picks the step.
 * Steps 0 to 9 are routed through a table of code addresses to the labelled blocks, which set up a
 * chain of 52-byte linked records found through the index at +100, render byte runs into a scratch
 * buffer with BlitChar_bo6 and LoadTPage, move or fade those records over counted calls, and
 * finally call DestroyEntity_bo6. State carried between calls lives in memory: the entity fields
 * +44, +100, +124 to +134 and +140 to +148, and the records' fields, above all the u16 marker at
 * +50. One group of blocks works on the entity through S1 and leaves through L_800FFEC4, and
 * another works through S0 and leaves through L_800FFFA8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_bo6_Impl(CpuContext c, IMemory m)
        {
            // m is cast to PSMemory without a check, so any other IMemory implementation makes
            // this line throw InvalidCastException.
            PSMemory p = (PSMemory)m;
            // An 80-byte frame is reserved on the stack held in c.SP. RA and S0 to S5 go into its
            // upper slots (48 to 72) so an epilogue can put them back. The lower slots are
            // scratch: SP+16, +20 and +24 carry extra LoadTPage arguments, SP+32 to +38 hold a
            // four-field u16 rectangle for ClearImage, and SP+40 is a u16 cursor whose address is
            // handed to BlitChar_bo6.
            c.SP = c.SP - 80;
            p.WriteU32(c.SP + 52, c.S1);
            // S1 is saved before this copy because it is overwritten at once; from here on it
            // holds the entity address for all S1-based blocks.
            c.S1 = c.A0;
            p.WriteU32(c.SP + 72, c.RA);
            p.WriteU32(c.SP + 68, c.S5);
            p.WriteU32(c.SP + 64, c.S4);
            p.WriteU32(c.SP + 60, c.S3);
            p.WriteU32(c.SP + 56, c.S2);
            p.WriteU32(c.SP + 48, c.S0);
            // S4 takes the u16 at +48 with bit 15 cleared by the mask 32767, so 32773 becomes 5.
            // S4 later indexes a byte table, the 16-byte entries and the second byte run.
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V1 = p.ReadU16(c.S1 + 44);
            // Step override: when the step at +44 is 1 to 4 and the byte at +72 is nonzero, 5 is
            // written to +44 and re-read, so the dispatch below uses step 5. Step 0, and steps of
            // 5 or more, are dispatched unchanged.
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                c.V0 = c.V1 < 5u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 < 10u ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.V1 < 10u ? 1u : 0u;
                    c.V0 = p.ReadU8(c.S1 + 72);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 5u;
                    }
                    else
                    {
                        c.V0 = 5u;
                        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
                        c.V1 = p.ReadU16(c.S1 + 44);
                    }
                }
            }
            // Steps of 10 or more skip the table and go straight to the common tail at L_800FF5F8.
            c.V0 = c.V1 < 10u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_800FF5F8;
            }
            // Steps 0 to 9 read a 32-bit code address from a table at 2149187584 + 25728 with 4
            // bytes per step, so step 3 reads the word 12 bytes in. The nested comparisons below
            // only route that value to the matching label, splitting the range at each level.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 25728);
            uint jr_addend_98 = c.V0;
            if(jr_addend_98 <= 2149253668u)
            {
                if(jr_addend_98 <= 2149252844u)
                {
                    if(jr_addend_98 == 2149252284u)
                    {
                        goto L_800FEEAC;
                    }
                    else if(jr_addend_98 == 2149252748u)
                    {
                        goto L_800FEF4C;
                    }
                    else if(jr_addend_98 == 2149252844u)
                    {
                        goto L_800FEF9C;
                    }
                }
                else
                {
                    if(jr_addend_98 == 2149253292u)
                    {
                        goto L_800FF220;
                    }
                    else if(jr_addend_98 == 2149253492u)
                    {
                        goto L_800FF2F4;
                    }
                    else if(jr_addend_98 == 2149253668u)
                    {
                        goto L_800FF3A4;
                    }
                }
            }
            else if(jr_addend_98 <= 2149255276u)
            {
                if(jr_addend_98 == 2149254044u)
                {
                    goto L_800FF4DC;
                }
                else if(jr_addend_98 == 2149254396u)
                {
                    goto L_800FF5F8;
                }
                else if(jr_addend_98 == 2149255276u)
                {
                    goto L_800FF9C4;
                }
            }
            else if(jr_addend_98 <= 2149255980u)
            {
                if(jr_addend_98 == 2149255504u)
                {
                    goto L_800FFA9C;
                }
                else if(jr_addend_98 == 2149255980u)
                {
                    goto L_800FFC4C;
                }
            }
            else
            {
                if(jr_addend_98 == 2149256196u)
                {
                    goto L_800FFD2C;
                }
                else if(jr_addend_98 == 2149256456u)
                {
                    goto L_800FFE34;
                }
            }
            // A value that matches no label is passed to Dispatcher.Call, and the method returns
            // right after it without running either epilogue below.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup block. The byte at 2148073472 + 31076 + S4 is tested first, and when its bit 0
            // is set the entity is destroyed at once instead of being set up.
            L_800FEEAC:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At + 31076);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L_800FFE40;
            }
            // InitializeEntity_bo6 gets the address 2149056512 + 928 in A0. S0 is zeroed
            // beforehand because it serves as the slot counter for the search that follows.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 928u;
            c.S0 = 0u;
            c.RA = 2149252332u;
            InitializeEntity_bo6(c, m);
            // S5 points at an array of u16 slots, and the loop finds the first slot from 0 to 30
            // whose value is zero. Shifting left 16 and then arithmetic right 15 turns the counter
            // into a sign-extended byte offset, so slot 4 gives offset 8.
            c.S5 = 2149384192u;
            c.S5 = c.S5 + 5800u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                // Interrupts.Poll runs at the top of this loop, as it does in every loop of this
                // method, including the chain walks below.
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = p.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    break;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The search stops after slot 30. When S0 reaches 31 no zero slot was seen, and S3
                // below then holds 31.
                c.V0 = (uint)((int)c.V0 < 31 ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S3 < 31 ? 1u : 0u);
            // With no zero slot, or when the call below returns -1, the code falls through to
            // write 0 into the step at +44 and leaves through L_800FFEC4. In that case nothing
            // else in the entity is touched.
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                // A function pointer read from 2147745792 - 14408 is called with A0 = 4 and A1 =
                // 7. Its 16-bit result, sign-extended into S2, becomes the chain index stored at
                // +100, and -1 is the failure value tested next.
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 7u;
                c.RA = 2149252432u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L_800FEFEC;
                }
                c.V1 = 8388608u;
            }
            p.WriteU16(c.S1 + 44, (ushort)(0u));
            goto L_800FFEC4;
            // The entity records its resources here. S2 is stored at +100, the slot index at +140,
            // and bit 23 (8388608) is set in the flags at +52. The slot is marked in use by
            // writing 16 into it, and the hover block rewrites the same value through +140 on
            // every call.
            L_800FEFEC:
            c.V0 = p.ReadU32(c.S1 + 52);
            p.WriteU32(c.S1 + 100, c.S2);
            p.WriteU16(c.S1 + 140, (ushort)(c.S0));
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 52, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            p.WriteU16(c.V0, (ushort)(c.V1));
            // A pointer read from 2147745792 - 14256 is the base of 16-byte entries, so S4 = 5
            // reads from base + 80. That entry's u16 values at +8 and +10 go, together with the
            // slot index in A2, to the function pointer at 2147745792 - 14292.
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14256);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 8);
            c.A1 = p.ReadU16(c.V0 + 10);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14292);
            c.A2 = c.S3;
            c.RA = 2149252540u;
            Dispatcher.Call(c, m, c.V0);
            // S2 times 52 is built from shifts and adds: (2·S2 + S2)·4 = 12·S2, plus S2 gives
            // 13·S2, and times 4 gives 52·S2. Index 3 gives 156, so the head record sits at
            // 2148007936 + 28652 + 156. Every later block that reads +100 repeats this
            // calculation.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // When A2 is nonzero, the loop walks the chain through the 32-bit link at offset 0 of
            // each record and stops after the record whose link reads zero.
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                // The slot index picks one cell of an 8-by-4 grid of 16-unit squares: the low
                // three bits choose the column and bits 3 and 4 the row. For slot 10, column 2
                // gives T0 = 33 and A1 = 47, row 1 gives A0 = 145 and V1 = 159, and T1 = 474.
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only the head record (A3 == 0) receives the grid bytes, 26 at +26, T1 at +14
                    // and 6 at +50. Every later record gets just 8 at +50. All records get 126 at
                    // +38.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        p.WriteU16(c.A2 + 50, (ushort)(c.T3));
                        goto L_800FF124;
                    }
                    p.WriteU16(c.A2 + 26, (ushort)(c.T2));
                    p.WriteU16(c.A2 + 14, (ushort)(c.T1));
                    p.WriteU8(c.A2 + 36, (byte)(c.T0));
                    p.WriteU8(c.A2 + 12, (byte)(c.T0));
                    p.WriteU8(c.A2 + 48, (byte)(c.A1));
                    p.WriteU8(c.A2 + 24, (byte)(c.A1));
                    p.WriteU8(c.A2 + 25, (byte)(c.A0));
                    p.WriteU8(c.A2 + 13, (byte)(c.A0));
                    p.WriteU8(c.A2 + 49, (byte)(c.V1));
                    p.WriteU8(c.A2 + 37, (byte)(c.V1));
                    p.WriteU16(c.A2 + 50, (ushort)(c.V0));
                    L_800FF124:
                    c.V0 = 126u;
                    p.WriteU16(c.A2 + 38, (ushort)(c.V0));
                    c.A2 = p.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Motion state for the hover block: +4 gets the low 16 bits of 4294934528, which is
            // 32768, +12 starts at 16384, +144 is a 64-call countdown and +148 holds a step of
            // -512 (4294966784 read as signed). This block does not change the step at +44.
            c.V0 = 4294934528u;
            p.WriteU16(c.S1 + 4, (ushort)(c.V0));
            c.V0 = 16384u;
            p.WriteU32(c.S1 + 12, c.V0);
            c.V0 = 64u;
            p.WriteU16(c.S1 + 144, (ushort)(c.V0));
            c.V0 = 4294966784u;
            p.WriteU32(c.S1 + 148, c.V0);
            goto L_800FF5F8;
            // Hover block. Each call adds the signed step at +148 to the 32-bit value at +12 and
            // counts +144 down by one. At zero the countdown restarts at 64 and the step is
            // negated. Starting from 16384 with -512, after 64 calls +12 is -16384 and the step
            // becomes +512, which brings it back over the next 64 calls.
            L_800FEF4C:
            c.V0 = p.ReadU32(c.S1 + 12);
            c.V1 = p.ReadU16(c.S1 + 144);
            c.A0 = p.ReadU32(c.S1 + 148);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.S1 + 144, (ushort)(c.V1));
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                p.WriteU32(c.S1 + 12, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 12, c.V0);
                c.V0 = p.ReadU32(c.S1 + 148);
                c.V1 = 64u;
                p.WriteU16(c.S1 + 144, (ushort)(c.V1));
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S1 + 148, c.V0);
            }
            // A fixed routine at 2149241632 is run through Dispatcher.Call. Then the slot saved at
            // +140 (sign-extended) is rewritten with 16 in the same u16 array the setup searched.
            c.RA = 2149252812u;
            Dispatcher.Call(c, m, 2149241632u);
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 140);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 5800u, (ushort)(c.V1));
            goto L_800FF5F8;
            // The function pointer at 2147745792 - 14264 is called with A0 = S4 and A1 = 8192. S4
            // values below 22 and those of 22 or more both arrive at L_800FF31C with A0 = SP + 32
            // and A1 = 0.
            L_800FEF9C:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14264);
            c.A1 = 8192u;
            c.RA = 2149252872u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 < 22u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = c.S0 < 20u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto L_800FF31C;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.V0 = p.ReadU8(c.At + 31076);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                p.WriteU8(c.At + 31076, (byte)(c.V0));
            }
            c.A1 = 0u;
            // Bit 16 (65536) is set in the flags at +52. The stack rectangle at SP+32 to +38 is
            // filled as four u16 fields, 0, 256, 64 and 16, and passed to ClearImage with A1, A2
            // and A3 all zero.
            L_800FF31C:
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = p.ReadU32(c.S1 + 52);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 256u;
            p.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 64u;
            p.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = 16u;
            p.WriteU16(c.SP + 32, (ushort)(0u));
            p.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 2149252988u;
            SoTN_main.ClearImage(c, m);
            // Reshapes the first three records of the chain at +100. The head gets byte +7 = 6,
            // u16 +8 = 16, +10 = 160, +14 = 417, +26 = 16, +38 = 510 and +50 = 8, plus bytes +12
            // and +13 = 0, +24 = 240 and +25 = 16. The next two get byte +7 = 3, 128 at u16 +8,
            // +20, +32 and +44, 167 at +10, +22, +34 and +46, +38 = 509 and +50 = 17.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = p.ReadU32(c.S1 + 100);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    p.WriteU8(c.A2 + 7, (byte)(c.V0));
                    c.V0 = 160u;
                    p.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = 240u;
                    p.WriteU8(c.A2 + 24, (byte)(c.V0));
                    c.V0 = 417u;
                    p.WriteU16(c.A2 + 14, (ushort)(c.V0));
                    c.V0 = 510u;
                    p.WriteU16(c.A2 + 38, (ushort)(c.V0));
                    c.V0 = 8u;
                    p.WriteU16(c.A2 + 26, (ushort)(c.T0));
                    p.WriteU16(c.A2 + 8, (ushort)(c.T0));
                    p.WriteU8(c.A2 + 12, (byte)(0u));
                    p.WriteU8(c.A2 + 13, (byte)(0u));
                    p.WriteU8(c.A2 + 25, (byte)(c.T0));
                    goto L_800FF4B0;
                }
                // The twelve bytes at +4 to +6, +16 to +18, +28 to +30 and +40 to +42 are zeroed
                // first, and one byte of each group is then set to 128 below.
                p.WriteU8(c.A2 + 7, (byte)(c.V0));
                c.V0 = 1u;
                p.WriteU16(c.A2 + 44, (ushort)(c.A0));
                p.WriteU16(c.A2 + 32, (ushort)(c.A0));
                p.WriteU16(c.A2 + 20, (ushort)(c.A0));
                p.WriteU16(c.A2 + 8, (ushort)(c.A0));
                p.WriteU16(c.A2 + 46, (ushort)(c.A1));
                p.WriteU16(c.A2 + 34, (ushort)(c.A1));
                p.WriteU16(c.A2 + 22, (ushort)(c.A1));
                p.WriteU16(c.A2 + 10, (ushort)(c.A1));
                p.WriteU8(c.A2 + 40, (byte)(0u));
                p.WriteU8(c.A2 + 28, (byte)(0u));
                p.WriteU8(c.A2 + 16, (byte)(0u));
                p.WriteU8(c.A2 + 4, (byte)(0u));
                p.WriteU8(c.A2 + 41, (byte)(0u));
                p.WriteU8(c.A2 + 29, (byte)(0u));
                p.WriteU8(c.A2 + 17, (byte)(0u));
                p.WriteU8(c.A2 + 5, (byte)(0u));
                p.WriteU8(c.A2 + 42, (byte)(0u));
                p.WriteU8(c.A2 + 30, (byte)(0u));
                p.WriteU8(c.A2 + 18, (byte)(0u));
                // Record 1 (A3 == 1) gets 128 in the third byte of each group (+6, +18, +30, +42).
                // Record 2 gets it in the second byte (+5, +17, +29, +41).
                if (c.A3 != c.V0)
                {
                    p.WriteU8(c.A2 + 6, (byte)(0u));
                }
                else
                {
                    p.WriteU8(c.A2 + 6, (byte)(0u));
                    p.WriteU8(c.A2 + 42, (byte)(c.A0));
                    p.WriteU8(c.A2 + 30, (byte)(c.A0));
                    p.WriteU8(c.A2 + 18, (byte)(c.A0));
                    p.WriteU8(c.A2 + 6, (byte)(c.A0));
                    goto L_800FF448;
                }
                p.WriteU8(c.A2 + 41, (byte)(c.A0));
                p.WriteU8(c.A2 + 29, (byte)(c.A0));
                p.WriteU8(c.A2 + 17, (byte)(c.A0));
                p.WriteU8(c.A2 + 5, (byte)(c.A0));
                L_800FF448:
                c.V0 = 509u;
                p.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.V0 = 17u;
                L_800FF4B0:
                p.WriteU16(c.A2 + 50, (ushort)(c.V0));
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1u : 0u);
            } while(c.V0 != 0u);
            // The step is advanced by one through the shared write at L_800FF4C0, and control then
            // goes to the common tail.
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            goto L_800FF4C0;
            // Clears 3072 bytes of the scratch buffer at 2148007936 - 4124. A3 counts from 3071
            // down to 0 with one write each, and the loop ends when A3 goes negative. 3072 equals
            // 384 × 16 / 2, matching the size later given to LoadTPage.
            L_800FF220:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            // A0 takes the pointer stored at 2149056512 + 4060 as the first byte run. The u16
            // cursor at SP+40 starts at 0 and is not reset between the two runs.
            c.A0 = p.ReadU32(c.A0 + 4060);
            c.A3 = 3071u;
            p.WriteU16(c.SP + 40, (ushort)(0u));
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU8(c.V0, (byte)(0u));
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.SP + 40, (ushort)(0u));
            c.S2 = c.S4 << 4;
            // Two zero-terminated byte runs are drawn back to back. The first is the run at A0.
            // When its zero is reached, the second starts at the pointer held in the first word of
            // 16-byte entry S4 (S2 = S4·16), and a second zero ends the loop. Each nonzero byte
            // goes to BlitChar_bo6 with A1 = SP+40, A2 = the buffer and A3 = 192, and the value
            // returned in V0 becomes the next read position.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 14256);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = p.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149253412u;
                BlitChar_bo6(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer with A1, A2 and A3 zero, and 256, 384 and 16 in the
            // stack argument slots SP+16, +20 and +24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            p.WriteU32(c.SP + 16, c.V0);
            c.V0 = 384u;
            p.WriteU32(c.SP + 20, c.V0);
            c.V0 = 16u;
            p.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149253464u;
            SoTN_main.LoadTPage(c, m);
            // +124 is cleared for the 8-call counter used by the next blocks, +126 keeps the final
            // cursor from BlitChar_bo6, and the step advances.
            c.V0 = p.ReadU16(c.S1 + 44);
            p.WriteU16(c.S1 + 124, (ushort)(0u));
            c.V1 = p.ReadU16(c.SP + 40);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 126, (ushort)(c.V1));
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L_800FF5F8;
            // Starts at the record after the head (the link read from the head) and changes two
            // records per call. The first has +22 lowered by 4, +46 raised by 2, +32 lowered by 3
            // and +44 raised by 3. The second has +22 lowered by 2, +46 raised by 4, +8 lowered by
            // 3 and +20 raised by 3. In both, +10 and +34 copy the new +22 and +46.
            L_800FF2F4:
            c.V1 = p.ReadU32(c.S1 + 100);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 28652);
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0u)
                {
                    c.A0 = p.ReadU16(c.A2 + 22);
                    c.A1 = p.ReadU16(c.A2 + 46);
                    c.V0 = p.ReadU16(c.A2 + 32);
                    c.V1 = p.ReadU16(c.A2 + 44);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    p.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 44, (ushort)(c.V1));
                }
                else
                {
                    c.A0 = p.ReadU16(c.A2 + 22);
                    c.A1 = p.ReadU16(c.A2 + 46);
                    c.V0 = p.ReadU16(c.A2 + 8);
                    c.V1 = p.ReadU16(c.A2 + 20);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    p.WriteU16(c.A2 + 8, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 20, (ushort)(c.V1));
                }
                p.WriteU16(c.A2 + 22, (ushort)(c.A0));
                p.WriteU16(c.A2 + 10, (ushort)(c.A0));
                p.WriteU16(c.A2 + 46, (ushort)(c.A1));
                p.WriteU16(c.A2 + 34, (ushort)(c.A1));
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1u : 0u);
            } while(c.V0 != 0u);
            goto L_800FFC94;
            // With n the counter at +124, the constant 2454257664 | 9363, the multiply-high, the
            // add, the shift and the sign fix compute q = 120·n / 7 rounded toward zero, so n = 3
            // gives 360 and then q = 51. T1 = 128 - 12·(n+1) and T0 = 128 + 12·(n+1), which gives
            // 80 and 176 for n = 3. A1 = 2·n indexes u16 tables at 2149056512 plus 4064, 4080,
            // 4096 and 4112.
            L_800FF3A4:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = p.ReadU16(c.S1 + 124);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            long jr_l_800FF9E4_0 = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)jr_l_800FF9E4_0;
            c.HI = (uint)(jr_l_800FF9E4_0 >> 32);
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = p.ReadU32(c.S1 + 100);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 28652);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Changes three records, starting after the head. The first gets +32 = q + 104, +44 =
            // 152 - q, +20 = T1 and +8 = T0, y values from the 4080 and 4064 tables plus 167, and
            // bytes +42 and +30 lowered by 16. Later records swap the roles of +8/+32 and +20/+44,
            // use the 4096 and 4112 tables, and lower bytes +17 and +5. For n = 3 the two x values
            // are 155 and 101.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    c.V0 = c.A0 + 104u;
                    p.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    p.WriteU16(c.A2 + 20, (ushort)(c.T1));
                    p.WriteU16(c.A2 + 8, (ushort)(c.T0));
                    p.WriteU16(c.A2 + 44, (ushort)(c.V0));
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = p.ReadU16(c.At + 4080);
                    c.V0 = c.V0 + 167u;
                    p.WriteU16(c.A2 + 22, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = p.ReadU8(c.A2 + 42);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = p.ReadU16(c.At + 4064);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    p.WriteU8(c.A2 + 42, (byte)(c.V0));
                    p.WriteU8(c.A2 + 30, (byte)(c.V0));
                    goto L_800FFBD0;
                }
                p.WriteU16(c.A2 + 8, (ushort)(c.V0));
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                p.WriteU16(c.A2 + 20, (ushort)(c.V0));
                p.WriteU16(c.A2 + 44, (ushort)(c.T1));
                p.WriteU16(c.A2 + 32, (ushort)(c.T0));
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = p.ReadU16(c.At + 4096);
                c.V0 = c.V0 + 167u;
                p.WriteU16(c.A2 + 22, (ushort)(c.V0));
                p.WriteU16(c.A2 + 10, (ushort)(c.V0));
                c.V0 = p.ReadU8(c.A2 + 17);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU16(c.At + 4112);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                p.WriteU8(c.A2 + 17, (byte)(c.V0));
                p.WriteU8(c.A2 + 5, (byte)(c.V0));
                L_800FFBD0:
                p.WriteU16(c.A2 + 46, (ushort)(c.V1));
                p.WriteU16(c.A2 + 34, (ushort)(c.V1));
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1u : 0u);
            } while(c.V0 != 0u);
            // The counter at +124 rises by one per call. When it reaches 8 it is cleared and the
            // step advances, so each block that lands here runs for 8 calls.
            L_800FFC94:
            c.V0 = p.ReadU16(c.S1 + 124);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1)
            {
                goto L_800FF5F8;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            p.WriteU16(c.S1 + 124, (ushort)(0u));
            c.V0 = c.V0 + 1u;
            L_800FF4C0:
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L_800FF5F8;
            // The head record gets +50 cleared and +8 = 128 minus the cursor saved at +126, so a
            // cursor of 40 gives 88. The counter at +124 rises once per call and, having been
            // cleared before this block, stays below 97 for 96 calls. The 97th call falls through
            // to destroy the entity.
            L_800FF4DC:
            c.V1 = p.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.S1 + 126);
            c.V0 = 128u;
            p.WriteU16(c.A2 + 50, (ushort)(0u));
            c.V0 = c.V0 - c.V1;
            p.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 124);
            c.V0 = c.V0 < 97u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L_800FF5F8;
            }
            // Destroys the entity held in S1 and leaves through L_800FFEC4, skipping the tail.
            L_800FFE40:
            c.A0 = c.S1;
            c.RA = 2149254148u;
            DestroyEntity_bo6(c, m);
            goto L_800FFEC4;
            // Reached from the tail with A2 at a record whose +50 is 8. That record becomes a
            // 12-by-12 square centred on the entity's u16 values at +2 and +6, shifted by entries
            // from two 8-entry u16 tables at 2149056512 + 4128 and + 4144. The entry is chosen by
            // the low three bits of +130, so +130 = 11 uses entry 3, 6 bytes into each table.
            L_800FFDAC:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            p.WriteU16(c.A2 + 26, (ushort)(c.V0));
            c.V0 = 433u;
            p.WriteU16(c.A2 + 14, (ushort)(c.V0));
            c.V0 = 16u;
            p.WriteU8(c.A2 + 48, (byte)(c.V0));
            p.WriteU8(c.A2 + 24, (byte)(c.V0));
            c.V0 = 80u;
            p.WriteU8(c.A2 + 25, (byte)(c.V0));
            p.WriteU8(c.A2 + 13, (byte)(c.V0));
            c.V0 = 96u;
            p.WriteU8(c.A2 + 36, (byte)(0u));
            p.WriteU8(c.A2 + 12, (byte)(0u));
            p.WriteU8(c.A2 + 49, (byte)(c.V0));
            p.WriteU8(c.A2 + 37, (byte)(c.V0));
            c.V1 = p.ReadU16(c.S1 + 130);
            c.S0 = p.ReadU16(c.S1 + 2);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 4128);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            p.WriteU16(c.A2 + 32, (ushort)(c.A0));
            p.WriteU16(c.A2 + 8, (ushort)(c.A0));
            p.WriteU16(c.A2 + 44, (ushort)(c.V0));
            p.WriteU16(c.A2 + 20, (ushort)(c.V0));
            c.S0 = p.ReadU16(c.S1 + 6);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16(c.At + 4144);
            c.V0 = 128u;
            // All twelve bytes of the groups at +4, +16, +28 and +40 start at 128, and +19
            // restarts at 0 as the fade counter. +50 = 55 keeps the search for 8 from picking this
            // record until the fade writes 8 back.
            p.WriteU8(c.A2 + 40, (byte)(c.V0));
            p.WriteU8(c.A2 + 28, (byte)(c.V0));
            p.WriteU8(c.A2 + 16, (byte)(c.V0));
            p.WriteU8(c.A2 + 4, (byte)(c.V0));
            p.WriteU8(c.A2 + 41, (byte)(c.V0));
            p.WriteU8(c.A2 + 29, (byte)(c.V0));
            p.WriteU8(c.A2 + 17, (byte)(c.V0));
            p.WriteU8(c.A2 + 5, (byte)(c.V0));
            p.WriteU8(c.A2 + 42, (byte)(c.V0));
            p.WriteU8(c.A2 + 30, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            p.WriteU16(c.A2 + 22, (ushort)(c.A0));
            p.WriteU16(c.A2 + 10, (ushort)(c.A0));
            p.WriteU16(c.A2 + 46, (ushort)(c.V1));
            p.WriteU16(c.A2 + 34, (ushort)(c.V1));
            p.WriteU8(c.A2 + 18, (byte)(c.V0));
            p.WriteU8(c.A2 + 6, (byte)(c.V0));
            c.V0 = 127u;
            p.WriteU16(c.A2 + 38, (ushort)(c.V0));
            c.V0 = 55u;
            p.WriteU8(c.A2 + 19, (byte)(0u));
            p.WriteU16(c.A2 + 50, (ushort)(c.V0));
            goto L_800FFC90;
            // Common tail. Only steps 0 and 1 blink the entity and try to spawn squares; higher
            // steps go straight to the fade update at L_800FFE7C.
            L_800FF5F8:
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                goto L_800FFE7C;
            }
            // BlinkItem_bo6 gets the entity in A0 and the u16 read from 2147745792 - 13928 in A1.
            c.A1 = 2147745792u;
            c.A1 = p.ReadU16(c.A1 - 13928);
            c.A0 = c.S1;
            c.RA = 2149254432u;
            BlinkItem_bo6(c, m);
            // Three link reads from the head address reach the fourth record (head, then 1, 2 and
            // 3). The squares use the chain from there on, leaving the first three records to the
            // step blocks.
            c.V0 = p.ReadU32(c.S1 + 100);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while((int)c.A3 >= 0);
            // +128 is a countdown that, while nonzero, just drops by one. At zero, the first of up
            // to four records with +50 == 8 becomes a square. Whether or not one was found, +128
            // restarts at 4 and +130 advances, so a spawn is tried every fifth call.
            c.V0 = p.ReadU16(c.S1 + 128);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L_800FFE10;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.A2 + 50);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto L_800FFDAC;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = p.ReadU32(c.A2);
                c.V0 = (uint)((int)c.A3 < 4 ? 1u : 0u);
            } while(c.V0 != 0u);
            L_800FFC90:
            c.V0 = p.ReadU16(c.S1 + 130);
            c.V1 = 4u;
            p.WriteU16(c.S1 + 128, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 130, (ushort)(c.V0));
            goto L_800FFE7C;
            L_800FFE10:
            c.V0 = p.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1u;
            p.WriteU16(c.S1 + 128, (ushort)(c.V0));
            // Fade update for each record from the fourth to the end of the chain whose +50 is not
            // 8. The same three-link walk as above finds the start.
            L_800FFE7C:
            c.V0 = p.ReadU32(c.S1 + 100);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.A2 + 50);
                    if (c.V0 != c.A3)
                    {
                        // When +19 & 3 is nonzero, +10 and +34 take the old +22 and +46, and those
                        // two drop by one. Otherwise +46 and +34 drop by 2, +32 rises by 1 and +44
                        // falls by 1, while +8 and +20 take the old +32 and +44.
                        c.V0 = p.ReadU8(c.A2 + 19);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = p.ReadU16(c.A2 + 22);
                            c.A0 = p.ReadU16(c.A2 + 46);
                            c.V0 = c.V1 - 1u;
                            p.WriteU16(c.A2 + 22, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            p.WriteU16(c.A2 + 10, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 46, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 34, (ushort)(c.A0));
                        }
                        else
                        {
                            c.V0 = p.ReadU16(c.A2 + 46);
                            c.V1 = p.ReadU16(c.A2 + 32);
                            c.A0 = p.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 - 2u;
                            p.WriteU16(c.A2 + 46, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 34, (ushort)(c.V0));
                            c.V0 = c.V1 + 1u;
                            p.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            p.WriteU16(c.A2 + 8, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 20, (ushort)(c.A0));
                        }
                        // Every byte of the three groups drops by 6 and +19 counts up. When +19
                        // reaches 17, the record gets 8 at +50 and is free for the spawner again.
                        // Starting from 128, those 17 calls leave 128 - 102 = 26.
                        c.V1 = p.ReadU8(c.A2 + 40);
                        c.A0 = p.ReadU8(c.A2 + 41);
                        c.V0 = p.ReadU8(c.A2 + 19);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        p.WriteU8(c.A2 + 19, (byte)(c.V0));
                        c.V0 = p.ReadU8(c.A2 + 42);
                        c.A1 = p.ReadU8(c.A2 + 19);
                        c.A0 = c.A0 - 6u;
                        p.WriteU8(c.A2 + 40, (byte)(c.V1));
                        p.WriteU8(c.A2 + 28, (byte)(c.V1));
                        p.WriteU8(c.A2 + 16, (byte)(c.V1));
                        p.WriteU8(c.A2 + 4, (byte)(c.V1));
                        p.WriteU8(c.A2 + 41, (byte)(c.A0));
                        p.WriteU8(c.A2 + 29, (byte)(c.A0));
                        p.WriteU8(c.A2 + 17, (byte)(c.A0));
                        p.WriteU8(c.A2 + 5, (byte)(c.A0));
                        c.V0 = c.V0 - 6u;
                        c.A1 = c.A1 < 17u ? 1u : 0u;
                        p.WriteU8(c.A2 + 42, (byte)(c.V0));
                        p.WriteU8(c.A2 + 30, (byte)(c.V0));
                        p.WriteU8(c.A2 + 18, (byte)(c.V0));
                        if (c.A1 != 0u)
                        {
                            p.WriteU8(c.A2 + 6, (byte)(c.V0));
                        }
                        else
                        {
                            p.WriteU8(c.A2 + 6, (byte)(c.V0));
                            p.WriteU16(c.A2 + 50, (ushort)(c.A3));
                        }
                    }
                    c.A2 = p.ReadU32(c.A2);
                } while(c.A2 != 0u);
            }
            // Restores RA and S0 to S5 from the slots written by the prologue and releases the
            // 80-byte frame. The S1-based blocks all end here.
            L_800FFEC4:
            c.RA = p.ReadU32(c.SP + 72);
            c.S5 = p.ReadU32(c.SP + 68);
            c.S4 = p.ReadU32(c.SP + 64);
            c.S3 = p.ReadU32(c.SP + 60);
            c.S2 = p.ReadU32(c.SP + 56);
            c.S1 = p.ReadU32(c.SP + 52);
            c.S0 = p.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
            // A second setup that addresses its record through S0 instead of S1. After the same
            // InitializeEntity_bo6 call, bit 16 is set and bit 27 (134217728) is toggled in the
            // flags at +52. A zero at +48, the limit L_800FFE34 checks its counter against,
            // becomes 96.
            L_800FF9C4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 928u;
            c.RA = 2149255292u;
            InitializeEntity_bo6(c, m);
            c.V1 = 65536u;
            c.V0 = p.ReadU32(c.S0 + 52);
            c.A0 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                p.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 96u;
                p.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            // The function pointer at 2147745792 - 14408 is called with A1 = 3. A result of -1
            // writes 0 to the step and leaves through L_800FFFA8. Otherwise the index goes to
            // +100, bit 23 is set in the flags, and every record in its chain gets 8 at +50.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = 3u;
            c.RA = 2149255356u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S0 + 44, (ushort)(0u));
                goto L_800FFFA8;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            p.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                p.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    c.A1 = p.ReadU32(c.A1);
                } while(c.A1 != 0u);
            }
            // +124 holds a pointer to a byte stream. Its first two bytes are copied to +128 and
            // +130, and the pointer moves past them. Those two values later give the box size, the
            // last two LoadTPage arguments and, halved, the row size for BlitChar_bo6.
            c.A0 = p.ReadU32(c.S0 + 124);
            c.V0 = p.ReadU8(c.A0);
            p.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = p.ReadU32(c.S0 + 124);
            c.V1 = p.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 124, c.V0);
            p.WriteU16(c.S0 + 130, (ushort)(c.V1));
            goto L_800FFFA8;
            // ClearImage gets the rectangle 0, 384, 64 and the value at +130, as u16 fields at
            // SP+32 to +38, with zero for A1 to A3.
            L_800FFA9C:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            p.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 64u;
            p.WriteU16(c.SP + 32, (ushort)(0u));
            p.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 130);
            c.A3 = 0u;
            p.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 2149255552u;
            SoTN_main.ClearImage(c, m);
            c.V1 = p.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // Lays out the chain with w = +128, h = +130, x = +2 and y = +6. The head sits at (x -
            // w/2, y - h/2) with size bytes at +24 and +25. Each later record is a line from x -
            // w/2 - 4 to x + w/2 + 4; record 1 sits at y - h/2 - 4 and the rest at y + h/2 + 4.
            // For x 128, w 40, y 100 and h 16, the head lands at 108, 92 and the lines span 104 to
            // 152 at 88 and 112.
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 7, (byte)(c.V0));
                        c.V0 = 16u;
                        p.WriteU16(c.A1 + 26, (ushort)(c.V0));
                        c.V0 = p.ReadU16(c.S0 + 128);
                        c.V1 = p.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 8, (ushort)(c.V1));
                        c.V0 = p.ReadU16(c.S0 + 130);
                        c.V1 = p.ReadU16(c.S0 + 6);
                        p.WriteU8(c.A1 + 12, (byte)(0u));
                        p.WriteU8(c.A1 + 13, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        c.V0 = p.ReadU8(c.S0 + 128);
                        p.WriteU8(c.A1 + 24, (byte)(c.V0));
                        c.V1 = p.ReadU8(c.S0 + 130);
                        c.V0 = 417u;
                        p.WriteU16(c.A1 + 14, (ushort)(c.V0));
                        c.V0 = 509u;
                        p.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 50, (ushort)(c.V0));
                        p.WriteU8(c.A1 + 25, (byte)(c.V1));
                        goto L_800FFD28;
                    }
                    p.WriteU8(c.A1 + 7, (byte)(c.V0));
                    c.V1 = p.ReadU16(c.S0 + 128);
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    p.WriteU16(c.A1 + 32, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 8, (ushort)(c.V0));
                    c.V1 = p.ReadU16(c.S0 + 128);
                    c.V0 = p.ReadU16(c.S0 + 2);
                    p.WriteU8(c.A1 + 40, (byte)(0u));
                    p.WriteU8(c.A1 + 28, (byte)(0u));
                    p.WriteU8(c.A1 + 16, (byte)(0u));
                    p.WriteU8(c.A1 + 4, (byte)(0u));
                    p.WriteU8(c.A1 + 41, (byte)(0u));
                    p.WriteU8(c.A1 + 29, (byte)(0u));
                    p.WriteU8(c.A1 + 17, (byte)(0u));
                    p.WriteU8(c.A1 + 5, (byte)(0u));
                    p.WriteU8(c.A1 + 42, (byte)(0u));
                    p.WriteU8(c.A1 + 30, (byte)(0u));
                    p.WriteU8(c.A1 + 18, (byte)(0u));
                    p.WriteU8(c.A1 + 6, (byte)(0u));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    p.WriteU16(c.A1 + 44, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 20, (ushort)(c.V0));
                    c.V0 = 1u;
                    // Record 1 gets 128 in the third byte of each group and the upper y value;
                    // every record after it gets 128 in the second byte and the lower y value.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = p.ReadU16(c.S0 + 130);
                        c.V0 = p.ReadU16(c.S0 + 6);
                        p.WriteU8(c.A1 + 42, (byte)(c.A0));
                        p.WriteU8(c.A1 + 30, (byte)(c.A0));
                        p.WriteU8(c.A1 + 18, (byte)(c.A0));
                        p.WriteU8(c.A1 + 6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = p.ReadU16(c.S0 + 130);
                        c.V0 = p.ReadU16(c.S0 + 6);
                        p.WriteU8(c.A1 + 41, (byte)(c.A0));
                        p.WriteU8(c.A1 + 29, (byte)(c.A0));
                        p.WriteU8(c.A1 + 17, (byte)(c.A0));
                        p.WriteU8(c.A1 + 5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    p.WriteU16(c.A1 + 46, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 34, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 22, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 10, (ushort)(c.V0));
                    c.V0 = 508u;
                    p.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 17u;
                    p.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    L_800FFD28:
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // The step advances through the shared write at L_800FFEC0.
            c.V0 = p.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            goto L_800FFEC0;
            // Clears (+128 / 2)·(+130) bytes of the scratch buffer, so 40 and 16 give 320. A
            // product of zero or less clears nothing. S1 is reused as the buffer write position,
            // and the product is recomputed on each pass.
            L_800FFC4C:
            c.V0 = p.ReadU16(c.S0 + 128);
            c.V1 = p.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            long jr_l_800FFC4C_34 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)jr_l_800FFC4C_34;
            c.HI = (uint)(jr_l_800FFC4C_34 >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = p.ReadU32(c.S0 + 124);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                p.WriteU16(c.SP + 40, (ushort)(0u));
            }
            else
            {
                p.WriteU16(c.SP + 40, (ushort)(0u));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU8(c.S1, (byte)(0u));
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.V1 = p.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    long bo6_l_800FFD04_0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)bo6_l_800FFD04_0;
                    c.HI = (uint)(bo6_l_800FFD04_0 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Text loop over the stream at +124. A zero byte ends it. A byte of 1 resets the
            // cursor at SP+40 and moves the write position to buffer + 8·(+128), which is 320 for
            // a width of 40. Any other byte is drawn by BlitChar_bo6 with row size +128 / 2, and
            // its return value becomes the next read position.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.A0 = c.A0 + 1u;
                    p.WriteU16(c.SP + 40, (ushort)(0u));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = p.ReadU16(c.S0 + 128);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149256140u;
                BlitChar_bo6(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer with A1, A2 and A3 zero and 384, +128 and +130 in the
            // stack argument slots. The code then jumps to L_800FFEBC, which clears +134 and
            // advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            p.WriteU32(c.SP + 16, c.V0);
            c.V0 = p.ReadU16(c.S0 + 128);
            c.A2 = 0u;
            p.WriteU32(c.SP + 20, c.V0);
            c.V0 = p.ReadU16(c.S0 + 130);
            c.A3 = 0u;
            p.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149256188u;
            SoTN_main.LoadTPage(c, m);
            goto L_800FFEBC;
            // Each call raises +134 and applies an extent e = (+130 + 8)·(+134) / 8, starting at
            // the record after the head. That record's +46 and +34 become its +10 plus e, and
            // bytes +18 and +6 drop by 16. Later records get +22 and +10 set to their +34 minus e,
            // and bytes +41 and +29 drop by 16. For h 16 and a count of 3, e = 24·3/8 = 9.
            L_800FFD2C:
            c.V0 = p.ReadU16(c.S0 + 134);
            c.V1 = p.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 28652);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = p.ReadU16(c.S0 + 130);
                        c.V1 = p.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8u;
                        long jr_l_800FFE34_35 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)jr_l_800FFE34_35;
                        c.HI = (uint)(jr_l_800FFE34_35 >> 32);
                        c.V0 = c.LO;
                        // Adding 7 to a negative product before the arithmetic shift makes the
                        // division by 8 round toward zero, so -9 gives -1 rather than -2.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 10);
                        c.A0 = p.ReadU8(c.A1 + 18);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 46, (ushort)(c.V1));
                        p.WriteU16(c.A1 + 34, (ushort)(c.V1));
                        p.WriteU8(c.A1 + 18, (byte)(c.A0));
                        p.WriteU8(c.A1 + 6, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.S0 + 130);
                        c.V1 = p.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8u;
                        long jr_l_800FFE34_36 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)jr_l_800FFE34_36;
                        c.HI = (uint)(jr_l_800FFE34_36 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 34);
                        c.A0 = p.ReadU8(c.A1 + 41);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 22, (ushort)(c.V1));
                        p.WriteU16(c.A1 + 10, (ushort)(c.V1));
                        p.WriteU8(c.A1 + 41, (byte)(c.A0));
                        p.WriteU8(c.A1 + 29, (byte)(c.A0));
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // When +134 reaches 8, e equals h + 8 and the bytes that started at 128 have dropped
            // by 8 × 16 to 0. The counter is then cleared and the step advances.
            c.V1 = p.ReadU16(c.S0 + 134);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L_800FFFA8;
            }
            L_800FFEBC:
            c.V0 = p.ReadU16(c.S0 + 44);
            p.WriteU16(c.S0 + 134, (ushort)(0u));
            c.V0 = c.V0 + 1u;
            L_800FFEC0:
            p.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L_800FFFA8;
            // The head's +50 is cleared on every call, since 28702 is 28652 + 50. +134 counts up,
            // and once it exceeds the value at +48 the entity is destroyed; with 96 that happens
            // on the 97th call.
            L_800FFE34:
            c.V1 = p.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 28702, (ushort)(0u));
            c.V0 = p.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V1 = p.ReadU16(c.S0 + 134);
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149256544u;
                DestroyEntity_bo6(c, m);
            }
            // Epilogue of the S0-based blocks: it reloads RA and four registers from slots 56 to
            // 72 and frees the 80-byte frame, after which the method ends.
            L_800FFFA8:
            c.RA = p.ReadU32(c.SP + 72);
            c.S3 = p.ReadU32(c.SP + 68);
            c.S2 = p.ReadU32(c.SP + 64);
            c.S1 = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }
    }
}
