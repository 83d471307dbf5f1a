/*
 * Writes a chain of linked drawing records, then updates motion and mode fields of the structure
 * at S5. Each record's first word is the address of the next, so S3 steps forward by reloading
 * that word after each record. The code writes fixed-value records and copies a 92-byte block to
 * the stack, then either calls SetDrawEnv or returns early, depending on a function-pointer
 * result. After that it springs and clamps the value at S5+132, lays quads along an arc with rsin
 * and rcos, projects three quads with RotTransPers4, and runs a mode machine at S5+128 driven by
 * bits of a global word.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C1408_dai(CpuContext c, IMemory m)
        {
            var mm = (PSMemory)m;
            // Finishes the record S3 points at: offset 50 gets 2, offset 10 the low half of A0,
            // and offsets 46 and 34 the value V1+24. S3 then follows the link word to the next
            // record.
            c.V0 = 2u;
            mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
            mm.WriteU16((c.S3 + 10u), (ushort)(c.A0));
            c.V1 = c.V1 + 24u;
            mm.WriteU16((c.S3 + 46u), (ushort)(c.V1));
            mm.WriteU16((c.S3 + 34u), (ushort)(c.V1));
            c.S3 = mm.ReadU32(c.S3);
            // FP is a signed count. Zero or negative skips the loop; otherwise exactly FP records
            // get the first set of constants. S4 starts at 1 and the test S4 < FP runs after each
            // write, so FP = 3 gives passes at S4 = 1, 2 and 3.
            if ((int)c.FP <= 0)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                c.T1 = 15u;
                c.T0 = 118u;
                c.A2 = 120u;
                c.A1 = 128u;
                c.A0 = 65u;
                // V1 carries S0 + 65 into the bytes at offsets 49 and 37, so only those bytes
                // depend on the S0 value held on entry.
                c.V1 = c.S0 + 65u;
                c.A3 = 2u;
                c.S4 = c.S4 + 1u;
                while (true)
                {
                    // Interrupts.Poll is called once per pass, as in every loop of this method.
                    Interrupts.Poll(c, m);
                    mm.WriteU16((c.S3 + 26u), (ushort)(c.T1));
                    mm.WriteU16((c.S3 + 14u), (ushort)(c.T0));
                    mm.WriteU8((c.S3 + 36u), (byte)(c.A2));
                    mm.WriteU8((c.S3 + 12u), (byte)(c.A2));
                    mm.WriteU8((c.S3 + 48u), (byte)(c.A1));
                    mm.WriteU8((c.S3 + 24u), (byte)(c.A1));
                    mm.WriteU8((c.S3 + 25u), (byte)(c.A0));
                    mm.WriteU8((c.S3 + 13u), (byte)(c.A0));
                    mm.WriteU8((c.S3 + 49u), (byte)(c.V1));
                    mm.WriteU8((c.S3 + 37u), (byte)(c.V1));
                    // The halfword at SP+224 is reread on each pass and copied to offset 38 of
                    // each record.
                    c.T2 = mm.ReadU16((c.SP + 224u));
                    c.V0 = (((int)c.S4 < (int)c.FP) ? 1u : 0u);
                    mm.WriteU16((c.S3 + 50u), (ushort)(c.A3));
                    mm.WriteU16((c.S3 + 38u), (ushort)(c.T2));
                    c.S3 = mm.ReadU32(c.S3);
                    if (c.V0 == 0u) break;
                    c.S4 = c.S4 + 1u;
                }
                c.S4 = c.S4 + 1u;
            }
            // One record is written with constants held in V0, then the loop writes two more with
            // the values loaded into T1 through A3. With S4 starting at 1, the bound 2 gives
            // exactly two passes.
            c.S4 = 0u;
            c.T1 = 15u;
            c.T0 = 117u;
            c.A2 = 177u;
            c.A1 = 224u;
            c.A0 = 1u;
            c.V1 = 97u;
            c.A3 = 2u;
            c.V0 = 15u;
            mm.WriteU16((c.S3 + 26u), (ushort)(c.V0));
            c.V0 = 118u;
            mm.WriteU16((c.S3 + 14u), (ushort)(c.V0));
            c.V0 = 96u;
            mm.WriteU8((c.S3 + 36u), (byte)(c.V0));
            mm.WriteU8((c.S3 + 12u), (byte)(c.V0));
            c.V0 = 128u;
            mm.WriteU8((c.S3 + 48u), (byte)(c.V0));
            mm.WriteU8((c.S3 + 24u), (byte)(c.V0));
            c.V0 = 36u;
            mm.WriteU8((c.S3 + 25u), (byte)(c.V0));
            mm.WriteU8((c.S3 + 13u), (byte)(c.V0));
            c.V0 = 62u;
            mm.WriteU8((c.S3 + 49u), (byte)(c.V0));
            mm.WriteU8((c.S3 + 37u), (byte)(c.V0));
            c.T2 = mm.ReadU16((c.SP + 224u));
            c.V0 = 2u;
            mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
            mm.WriteU16((c.S3 + 38u), (ushort)(c.T2));
            c.S3 = mm.ReadU32(c.S3);
            c.S4 = c.S4 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mm.WriteU16((c.S3 + 26u), (ushort)(c.T1));
                mm.WriteU16((c.S3 + 14u), (ushort)(c.T0));
                mm.WriteU8((c.S3 + 36u), (byte)(c.A2));
                mm.WriteU8((c.S3 + 12u), (byte)(c.A2));
                mm.WriteU8((c.S3 + 48u), (byte)(c.A1));
                mm.WriteU8((c.S3 + 24u), (byte)(c.A1));
                mm.WriteU8((c.S3 + 25u), (byte)(c.A0));
                mm.WriteU8((c.S3 + 13u), (byte)(c.A0));
                mm.WriteU8((c.S3 + 49u), (byte)(c.V1));
                mm.WriteU8((c.S3 + 37u), (byte)(c.V1));
                c.T2 = mm.ReadU16((c.SP + 224u));
                c.V0 = (((int)c.S4 < 2) ? 1u : 0u);
                mm.WriteU16((c.S3 + 50u), (ushort)(c.A3));
                mm.WriteU16((c.S3 + 38u), (ushort)(c.T2));
                c.S3 = mm.ReadU32(c.S3);
                if (c.V0 == 0u) break;
                c.S4 = c.S4 + 1u;
            }
            c.S4 = c.S4 + 1u;
            c.S4 = c.S4 - 1u;
            // Copies 92 bytes to SP+40 from the block whose address is stored in a fixed global,
            // starting 4 bytes into that block. The loop moves five 16-byte chunks (source offsets
            // 4 to 83) and stops when A2 reaches offset 84; three more words then finish the copy.
            // A3 is not advanced on the last pass, hence the extra +16 after the loop.
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32((c.V0 - 15492u));
            c.A3 = c.SP + 40u;
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU32(c.A2);
                c.V1 = mm.ReadU32((c.A2 + 4u));
                c.A0 = mm.ReadU32((c.A2 + 8u));
                c.A1 = mm.ReadU32((c.A2 + 12u));
                mm.WriteU32(c.A3, c.V0);
                mm.WriteU32((c.A3 + 4u), c.V1);
                mm.WriteU32((c.A3 + 8u), c.A0);
                mm.WriteU32((c.A3 + 12u), c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = mm.ReadU32(c.A2);
            c.V1 = mm.ReadU32((c.A2 + 4u));
            c.A0 = mm.ReadU32((c.A2 + 8u));
            mm.WriteU32(c.A3, c.V0);
            mm.WriteU32((c.A3 + 4u), c.V1);
            mm.WriteU32((c.A3 + 8u), c.A0);
            // S2 keeps the address of a global that holds a function pointer. That pointer is
            // called here with the current record in A0 and again below, and its result in T1
            // decides whether the drawing setup happens at all.
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14340u;
            c.V0 = mm.ReadU32(c.S2);
            c.A0 = c.S3;
            // Each RA store before a call sets the return address the callee sees.
            c.RA = 2149324224u;
            Dispatcher.Call(c, m, (c.V0));
            c.T1 = c.V0;
            // A zero result skips SetDrawEnv and goes straight to the call with S5 in A0, after
            // which the method returns through the register-restore block.
            if (c.T1 == 0u)
            {
                c.S1 = 7u;
            }
            else
            {
                c.S1 = 7u;
                c.V0 = 256u;
                // Builds four halfwords at SP+136 (0, 20, 256 and 207), then moves those 8 bytes
                // with unaligned word loads and stores into SP+40..47. That is the start of the
                // copied block, which is passed with T1 to SetDrawEnv.
                mm.WriteU8((c.S3 + 7u), (byte)(c.S1));
                mm.WriteU16((c.SP + 140u), (ushort)(c.V0));
                c.V0 = 20u;
                mm.WriteU16((c.SP + 138u), (ushort)(c.V0));
                c.V0 = 207u;
                mm.WriteU8((c.SP + 64u), (byte)(0));
                mm.WriteU8((c.SP + 65u), (byte)(0));
                mm.WriteU8((c.SP + 66u), (byte)(0));
                mm.WriteU8((c.SP + 67u), (byte)(0));
                mm.WriteU8((c.SP + 62u), (byte)(0));
                mm.WriteU16((c.SP + 48u), (ushort)(0));
                mm.WriteU16((c.SP + 136u), (ushort)(0));
                mm.WriteU16((c.SP + 142u), (ushort)(c.V0));
                c.V0 = mm.ReadWordLeft(c.V0, (c.SP + 139u));
                c.V0 = mm.ReadWordRight(c.V0, (c.SP + 136u));
                c.V1 = mm.ReadWordLeft(c.V1, (c.SP + 143u));
                c.V1 = mm.ReadWordRight(c.V1, (c.SP + 140u));
                mm.WriteWordLeft((c.SP + 43u), (c.V0));
                mm.WriteWordRight((c.SP + 40u), (c.V0));
                mm.WriteWordLeft((c.SP + 47u), (c.V1));
                mm.WriteWordRight((c.SP + 44u), (c.V1));
                c.A0 = c.T1;
                c.A1 = c.SP + 40u;
                c.RA = 2149324336u;
                SoTN_main.SetDrawEnv(c, m);
                c.S0 = 2148073472u;
                c.S0 = c.S0 + 29704u;
                // S0 now addresses a global halfword. This record gets that value minus 1 at
                // offset 38 and 4104 at offset 50; the L path later uses the same value plus 1,
                // together with 2056.
                c.V0 = mm.ReadU16(c.S0);
                c.V1 = 4104u;
                mm.WriteU16((c.S3 + 50u), (ushort)(c.V1));
                c.V0 = c.V0 - 1u;
                mm.WriteU16((c.S3 + 38u), (ushort)(c.V0));
                c.S3 = mm.ReadU32(c.S3);
                c.V0 = mm.ReadU32(c.S2);
                c.A0 = c.S3;
                c.RA = 2149324384u;
                // The second call through the same pointer gets the next record. A nonzero result
                // continues at L with V1 = 2056 and S1 = 7; zero falls through to the S5 call and
                // return.
                Dispatcher.Call(c, m, (c.V0));
                if (c.V0 != 0u)
                {
                    c.V1 = 2056u;
                    goto L;
                }
                c.V1 = 2056u;
            }
            // Reached when either pointer call returns zero. The fixed target receives S5, and the
            // method then skips all remaining work.
            c.A0 = c.S5;
            c.RA = 2149324400u;
            Dispatcher.Call(c, m, (2149356448u));
            goto L5;
// Stamps the record that was passed to the second pointer call with byte 7 at offset 7, 2056 at
// offset 50 and the global halfword plus 1 at offset 38.
L:
            mm.WriteU8((c.S3 + 7u), (byte)(c.S1));
            c.V0 = mm.ReadU16(c.S0);
            mm.WriteU16((c.S3 + 50u), (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            mm.WriteU16((c.S3 + 38u), (ushort)(c.V0));
            // Offset 132 acts as a position, 136 as a step and 140 as a target. The step is added
            // to the position, then moved by 16384 toward the target: lowered when the target is
            // below the new position, raised when the new position is below the target, unchanged
            // when they are equal.
            c.V0 = mm.ReadU32((c.S5 + 132u));
            c.A0 = mm.ReadU32((c.S5 + 136u));
            c.V1 = mm.ReadU32((c.S5 + 140u));
            c.V0 = c.V0 + c.A0;
            c.V1 = (((int)c.V1 < (int)c.V0) ? 1u : 0u);
            if (c.V1 == 0u)
            {
                mm.WriteU32((c.S5 + 132u), (c.V0));
            }
            else
            {
                mm.WriteU32((c.S5 + 132u), (c.V0));
                c.V0 = mm.ReadU32((c.S5 + 136u));
                c.V0 = c.V0 - 16384u;
                mm.WriteU32((c.S5 + 136u), (c.V0));
            }
            c.V0 = mm.ReadU32((c.S5 + 132u));
            c.V1 = mm.ReadU32((c.S5 + 140u));
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = mm.ReadU32((c.S5 + 136u));
                c.V0 = c.V0 + 16384u;
                mm.WriteU32((c.S5 + 136u), (c.V0));
            }
            // Removes one eighth of the step. Adding 7 before the arithmetic shift makes the
            // division round toward zero for negatives: -100 loses -12 (giving -88) and 100 loses
            // 12 (giving 88).
            c.V1 = mm.ReadU32((c.S5 + 136u));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V1 - c.V0;
            mm.WriteU32((c.S5 + 136u), (c.V0));
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            // When the step's magnitude and the distance to the target are both under 24576, the
            // position snaps to the target and the step is zeroed.
            c.V0 = (((int)c.V0 < 24576) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = mm.ReadU32((c.S5 + 132u));
                c.V1 = mm.ReadU32((c.S5 + 140u));
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (((int)c.V0 < 24576) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = mm.ReadU32((c.S5 + 140u));
                    mm.WriteU32((c.S5 + 136u), (0u));
                    mm.WriteU32((c.S5 + 132u), (c.V0));
                }
            }
            // Clamps the position to -4194304..4194304; the constant 4290772992 is -4194304 read
            // as signed.
            c.V0 = mm.ReadU32((c.S5 + 132u));
            c.V1 = 4194304u;
            c.V0 = (((int)c.V1 < (int)c.V0) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                mm.WriteU32((c.S5 + 132u), (c.V1));
            }
            c.V0 = mm.ReadU32((c.S5 + 132u));
            c.V1 = 4290772992u;
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                mm.WriteU32((c.S5 + 132u), (c.V1));
            }
            // Picks a 6-byte entry from a fixed table by the halfword at S5+48; the shift and add
            // compute index*6, so index 2 lands 12 bytes in. The entry's three signed halfwords
            // become FP, the multiplier at SP+216, and the base for SP+224.
            c.V1 = mm.ReadU16((c.S5 + 48u));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3372u;
            c.S0 = c.V0 + c.V1;
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32((c.V0 + 12076u));
            c.T2 = (uint)(short)mm.ReadU16((c.S0 + 4u));
            // If bit 1 of the global word at offset 12076 is set, SP+224 becomes the entry's third
            // halfword minus 173 plus the word at the S0 global. Otherwise SP+224 is that halfword
            // unchanged.
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                mm.WriteU32((c.SP + 224u), (c.T2));
            }
            else
            {
                mm.WriteU32((c.SP + 224u), (c.T2));
                c.V1 = 2148073472u;
                c.V1 = mm.ReadU32((c.V1 + 29704u));
                c.V0 = c.T2 - 173u;
                c.V0 = c.V0 + c.V1;
                mm.WriteU32((c.SP + 224u), (c.V0));
            }
            // SP+208 holds the current angle, starting at 0. S7 and S6 start at the signed
            // halfwords at S5+2 and S5+6. The pairs (SP+232, SP+240) and (SP+248, SP+256) start at
            // (S7-4, S6) and (S7+4, S6) and form the first quad's trailing edge.
            mm.WriteU16((c.SP + 208u), (ushort)(0));
            c.FP = (uint)(short)mm.ReadU16(c.S0);
            c.S0 = (uint)(short)mm.ReadU16((c.S0 + 2u));
            c.S7 = (uint)(short)mm.ReadU16((c.S5 + 2u));
            c.S6 = (uint)(short)mm.ReadU16((c.S5 + 6u));
            mm.WriteU32((c.SP + 216u), (c.S0));
            // The record chain restarts at the word at S5+124. Its first record gets only SP+224
            // minus 1 at offset 38 before S3 moves past it.
            c.S3 = mm.ReadU32((c.S5 + 124u));
            c.T2 = c.S7 - 4u;
            mm.WriteU32((c.SP + 232u), (c.T2));
            c.T2 = c.S7 + 4u;
            mm.WriteU32((c.SP + 248u), (c.T2));
            c.T2 = mm.ReadU32((c.SP + 224u));
            mm.WriteU32((c.SP + 240u), (c.S6));
            mm.WriteU32((c.SP + 256u), (c.S6));
            c.V0 = c.T2 - 1u;
            mm.WriteU16((c.S3 + 38u), (ushort)(c.V0));
            c.S3 = mm.ReadU32(c.S3);
            if ((int)c.FP <= 0)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                // Runs FP passes, with S4 going from 0 to FP-1, and adds one quad per pass. The
                // centre moves by the multiplier times rsin and rcos of the current angle, each
                // product shifted right 12. The rsin term is subtracted from S7 and the rcos term
                // added to S6.
                do
                {
                    Interrupts.Poll(c, m);
                    c.T2 = mm.ReadU16((c.SP + 208u));
                    c.S0 = c.T2 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149324844u;
                    SoTN_main.rsin(c, m);
                    c.T2 = mm.ReadU32((c.SP + 216u));
                    {
                        var p = (long)((int)c.T2) * (long)((int)c.V0);
                        c.LO = (uint)p;
                        c.HI = (uint)(p >> 32);
                    }
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S7 = c.S7 - c.V0;
                    c.RA = 2149324876u;
                    SoTN_main.rcos(c, m);
                    c.T2 = mm.ReadU32((c.SP + 216u));
                    {
                        var p = (long)((int)c.T2) * (long)((int)c.V0);
                        c.LO = (uint)p;
                        c.HI = (uint)(p >> 32);
                    }
                    c.V1 = c.LO;
                    // The next angle is (S5+132 / FP) * S4 divided by 65536 toward zero; 65535 is
                    // added to negatives before the shift. For example, S5+132 = 4194304 with FP =
                    // 4 gives 1048576, and pass S4 = 2 gives 2097152 >> 16 = 32.
                    c.V0 = mm.ReadU32((c.S5 + 132u));
                    if (c.FP != 0u)
                    {
                        if ((c.V0) == 0x80000000u && (c.FP) == 0xffffffffu)
                        {
                            c.LO = 0x80000000u;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.FP);
                            c.HI = (uint)((int)c.V0 % (int)c.FP);
                        }
                    }
                    if (c.FP == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 0xffffffffu;
                    if (c.FP != c.At)
                    {
                        c.At = 0x80000000u;
                    }
                    else
                    {
                        c.At = 0x80000000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.V0 = c.LO;
                    {
                        var p = (long)((int)c.V0) * (long)((int)c.S4);
                        c.LO = (uint)p;
                        c.HI = (uint)(p >> 32);
                    }
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S0 = c.LO;
                    if ((int)c.S0 >= 0)
                    {
                        c.S6 = c.S6 + c.V1;
                    }
                    else
                    {
                        c.S6 = c.S6 + c.V1;
                        c.V0 = 65535u;
                        c.S0 = c.S0 + c.V0;
                    }
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // New edge points sit 4 units from the moved centre at the new angle plus and
                    // minus 1024. For each, rsin*4>>12 is subtracted from S7 and rcos*4>>12 added
                    // to S6, giving S2/S1 for one point and S0/V0 for the other.
                    c.S1 = c.S0 + 1024u;
                    c.A0 = c.S1;
                    mm.WriteU16((c.SP + 208u), (ushort)(c.S0));
                    c.RA = 2149325000u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S1;
                    c.S2 = c.V0 << 2;
                    c.S2 = (uint)((int)c.S2 >> 12);
                    c.S2 = c.S7 - c.S2;
                    c.RA = 2149325020u;
                    SoTN_main.rcos(c, m);
                    c.S0 = c.S0 - 1024u;
                    c.A0 = c.S0;
                    c.S1 = c.V0 << 2;
                    c.S1 = (uint)((int)c.S1 >> 12);
                    c.S1 = c.S6 + c.S1;
                    c.RA = 2149325044u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    c.S0 = c.V0 << 2;
                    c.S0 = (uint)((int)c.S0 >> 12);
                    c.S0 = c.S7 - c.S0;
                    c.RA = 2149325064u;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S6 + c.V0;
                    // Offsets 8/10 and 20/22 get the previous edge points. The stack slots then
                    // take the new points, which are written to offsets 32/34 and 44/46, so
                    // consecutive quads share an edge. Only the low halves of the 32-bit slots are
                    // stored.
                    c.T2 = mm.ReadU16((c.SP + 232u));
                    c.S4 = c.S4 + 1u;
                    mm.WriteU16((c.S3 + 8u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 240u));
                    mm.WriteU32((c.SP + 232u), (c.S2));
                    mm.WriteU16((c.S3 + 10u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 248u));
                    mm.WriteU32((c.SP + 240u), (c.S1));
                    mm.WriteU16((c.S3 + 20u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 256u));
                    mm.WriteU32((c.SP + 248u), (c.S0));
                    mm.WriteU16((c.S3 + 22u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 232u));
                    mm.WriteU32((c.SP + 256u), (c.V0));
                    c.V0 = 2u;
                    mm.WriteU16((c.S3 + 32u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 240u));
                    mm.WriteU16((c.S3 + 34u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 248u));
                    mm.WriteU16((c.S3 + 44u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 256u));
                    mm.WriteU16((c.S3 + 46u), (ushort)(c.T2));
                    c.T2 = mm.ReadU16((c.SP + 224u));
                    mm.WriteU16((c.S3 + 38u), (ushort)(c.T2));
                    mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
                    c.V0 = (((int)c.S4 < (int)c.FP) ? 1u : 0u);
                    c.S3 = mm.ReadU32(c.S3);
                }
                while (c.V0 != 0u);
            }
            // After the loop, S7/S6 is the final centre and SP+208 the last angle. The centre
            // becomes the geometry offset. The angle is the third component of the vector at
            // SP+144, whose matrix at SP+168 gets the translation from table offset 3396 before
            // being made current.
            c.A0 = 1024u;
            c.RA = 2149325216u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = c.S7;
            c.A1 = c.S6;
            c.RA = 2149325228u;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = c.SP + 144u;
            c.S0 = c.SP + 168u;
            c.T2 = mm.ReadU16((c.SP + 208u));
            c.A1 = c.S0;
            mm.WriteU16((c.SP + 144u), (ushort)(0));
            mm.WriteU16((c.SP + 146u), (ushort)(0));
            mm.WriteU16((c.SP + 148u), (ushort)(c.T2));
            c.RA = 2149325260u;
            SoTN_main.RotMatrix(c, m);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 3396u;
            c.A0 = c.S0;
            c.RA = 2149325276u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149325284u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149325292u;
            SoTN_main.SetTransMatrix(c, m);
            // Projects three quads. Each pass loads four words from a 16-byte entry starting at
            // table offset 3324 as A0 through A3. On the stack at SP+16..36 it passes the
            // addresses of the record's slots at offsets 8, 20, 32 and 44, plus SP+200 and SP+204.
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 3324u;
            c.S4 = 0u;
            c.S2 = c.SP + 200u;
            c.S0 = c.S1 + 12u;
            c.V0 = c.S3 + 8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mm.WriteU32((c.SP + 16u), (c.V0));
                c.V0 = c.S3 + 20u;
                mm.WriteU32((c.SP + 20u), (c.V0));
                c.V0 = c.S3 + 32u;
                mm.WriteU32((c.SP + 24u), (c.V0));
                c.V0 = c.S3 + 44u;
                mm.WriteU32((c.SP + 28u), (c.V0));
                c.V0 = c.SP + 204u;
                mm.WriteU32((c.SP + 32u), (c.S2));
                mm.WriteU32((c.SP + 36u), (c.V0));
                c.A1 = mm.ReadU32((c.S0 - 8u));
                c.A2 = mm.ReadU32((c.S0 - 4u));
                c.A3 = mm.ReadU32(c.S0);
                c.S0 = c.S0 + 16u;
                c.A0 = mm.ReadU32(c.S1);
                c.S1 = c.S1 + 16u;
                c.S4 = c.S4 + 1u;
                c.RA = 2149325388u;
                SoTN_main.RotTransPers4(c, m);
                c.T2 = mm.ReadU16((c.SP + 224u));
                c.V0 = 2u;
                mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
                c.V0 = (((int)c.S4 < 3) ? 1u : 0u);
                mm.WriteU16((c.S3 + 38u), (ushort)(c.T2));
                c.S3 = mm.ReadU32(c.S3);
                if (c.V0 == 0u) break;
                c.V0 = c.S3 + 8u;
            }
            c.V0 = c.S3 + 8u;
            // Tests whether the final S6 lies in a band of 80 values starting 124 below the global
            // halfword at offset 13278. Masking the difference to 16 bits turns the two-sided
            // check into one unsigned compare, so with 200 stored there, S6 from 76 to 155 passes.
            // S7 becomes the other global halfword minus the final S7.
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mm.ReadU16((c.V1 + 13274u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mm.ReadU16((c.V0 + 13278u));
            mm.WriteU32((c.SP + 240u), (c.S6));
            c.V0 = c.V0 - 124u;
            c.V0 = c.S6 - c.V0;
            c.V0 = c.V0 & 65535u;
            c.V0 = (((c.V0) < 80u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.S7 = c.V1 - c.S7;
            }
            else
            {
                c.S7 = c.V1 - c.S7;
                if ((int)c.S7 >= 0)
                {
                    c.V0 = c.S7;
                }
                else
                {
                    c.V0 = c.S7;
                    c.V0 = 0u - c.V0;
                }
                // The second drawing setup runs only when, in addition, |S7| < 24; otherwise
                // offset 50 of the current and next records becomes 8.
                c.V0 = (((int)c.V0 < 24) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.A3 = c.SP + 40u;
                }
                else
                {
                    c.A3 = c.SP + 40u;
                    c.V0 = 2147942400u;
                    c.V0 = mm.ReadU32((c.V0 - 15492u));
                    // T1 takes the word at offset 16 of the current record and becomes
                    // SetDrawEnv's first argument, after the same 92-byte copy into SP+40 as
                    // above.
                    c.T1 = mm.ReadU32((c.S3 + 16u));
                    c.A2 = c.V0 + 4u;
                    c.T0 = c.V0 + 84u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mm.ReadU32(c.A2);
                        c.V1 = mm.ReadU32((c.A2 + 4u));
                        c.A0 = mm.ReadU32((c.A2 + 8u));
                        c.A1 = mm.ReadU32((c.A2 + 12u));
                        mm.WriteU32(c.A3, c.V0);
                        mm.WriteU32((c.A3 + 4u), c.V1);
                        mm.WriteU32((c.A3 + 8u), c.A0);
                        mm.WriteU32((c.A3 + 12u), c.A1);
                        c.A2 = c.A2 + 16u;
                        if (c.A2 == c.T0) break;
                        c.A3 = c.A3 + 16u;
                    }
                    c.A3 = c.A3 + 16u;
                    c.V0 = mm.ReadU32(c.A2);
                    c.V1 = mm.ReadU32((c.A2 + 4u));
                    c.A0 = mm.ReadU32((c.A2 + 8u));
                    mm.WriteU32(c.A3, c.V0);
                    mm.WriteU32((c.A3 + 4u), c.V1);
                    mm.WriteU32((c.A3 + 8u), c.A0);
                    c.T2 = mm.ReadU32((c.SP + 240u));
                    // This rectangle follows S6: 0, S6+120, 256 and 87-S6, so S6 = 10 gives 130
                    // and 77.
                    c.V0 = 256u;
                    mm.WriteU8((c.SP + 64u), (byte)(0));
                    mm.WriteU16((c.SP + 48u), (ushort)(0));
                    mm.WriteU16((c.SP + 136u), (ushort)(0));
                    mm.WriteU16((c.SP + 140u), (ushort)(c.V0));
                    c.V0 = c.T2 + 120u;
                    mm.WriteU16((c.SP + 138u), (ushort)(c.V0));
                    c.V0 = 87u;
                    c.V0 = c.V0 - c.T2;
                    mm.WriteU16((c.SP + 142u), (ushort)(c.V0));
                    c.V0 = mm.ReadWordLeft(c.V0, (c.SP + 139u));
                    c.V0 = mm.ReadWordRight(c.V0, (c.SP + 136u));
                    c.V1 = mm.ReadWordLeft(c.V1, (c.SP + 143u));
                    c.V1 = mm.ReadWordRight(c.V1, (c.SP + 140u));
                    mm.WriteWordLeft((c.SP + 43u), (c.V0));
                    mm.WriteWordRight((c.SP + 40u), (c.V0));
                    mm.WriteWordLeft((c.SP + 47u), (c.V1));
                    mm.WriteWordRight((c.SP + 44u), (c.V1));
                    c.A0 = c.T1;
                    c.A1 = c.SP + 40u;
                    c.RA = 2149325664u;
                    SoTN_main.SetDrawEnv(c, m);
                    // Stamps the current record with 4096 and the global halfword minus 1. It then
                    // moves to the next record, gives it 2048 at offset 50, and makes two pointer
                    // calls with arguments (1, 1) and (1, 32).
                    c.A0 = 1u;
                    c.V0 = 2148073472u;
                    c.V0 = mm.ReadU16((c.V0 + 29704u));
                    c.V1 = 4096u;
                    mm.WriteU16((c.S3 + 50u), (ushort)(c.V1));
                    c.V0 = c.V0 - 1u;
                    mm.WriteU16((c.S3 + 38u), (ushort)(c.V0));
                    c.S3 = mm.ReadU32(c.S3);
                    c.V0 = 2048u;
                    mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
                    c.V0 = 2147745792u;
                    c.V0 = mm.ReadU32((c.V0 - 14300u));
                    c.A1 = 1u;
                    c.RA = 2149325724u;
                    Dispatcher.Call(c, m, (c.V0));
                    c.A0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mm.ReadU32((c.V0 - 14304u));
                    c.A1 = 32u;
                    c.RA = 2149325748u;
                    Dispatcher.Call(c, m, (c.V0));
                    // Sets bits 0x100008 in the global word at offset 12076. When that word's two
                    // low bits are both clear, two other globals get 2 and 0.
                    c.A0 = 1048576u;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 12076u;
                    c.V0 = mm.ReadU32(c.V1);
                    c.A0 = c.A0 | 8u;
                    c.V0 = c.V0 | c.A0;
                    mm.WriteU32(c.V1, (c.V0));
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 56u;
                        goto L0;
                    }
                    c.V0 = 56u;
                    c.V0 = 2u;
                    c.At = 2147942400u;
                    mm.WriteU32((c.At + 12028u), (c.V0));
                    c.At = 2147942400u;
                    mm.WriteU32((c.At + 12020u), (0u));
                    c.V0 = 56u;
                    goto L0;
                }
            }
            // Without the setup, offset 50 becomes 8 on the current record and on the one after
            // it. Both paths reach L0 with V0 = 56.
            c.V0 = 8u;
            mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
            c.S3 = mm.ReadU32(c.S3);
            mm.WriteU16((c.S3 + 50u), (ushort)(c.V0));
            c.V0 = 56u;
// Writes 56 and 64 into bytes 70 and 71 of S5 and 1 into halfword 60. Halfword 18 ends as 64 plus
// the final S6 minus (S5+6 + 8); for example, S6 = 150 with 100 at S5+6 gives 42 + 64 = 106.
L0:
            mm.WriteU8((c.S5 + 70u), (byte)(c.V0));
            c.V0 = 64u;
            mm.WriteU8((c.S5 + 71u), (byte)(c.V0));
            c.V0 = mm.ReadU16((c.S5 + 6u));
            c.V1 = 1u;
            mm.WriteU16((c.S5 + 60u), (ushort)(c.V1));
            c.V1 = mm.ReadU8((c.S5 + 71u));
            c.T2 = mm.ReadU32((c.SP + 240u));
            c.V0 = c.V0 + 8u;
            c.V0 = c.T2 - c.V0;
            c.V1 = c.V1 + c.V0;
            mm.WriteU16((c.S5 + 18u), (ushort)(c.V0));
            mm.WriteU16((c.S5 + 18u), (ushort)(c.V1));
            // Mode machine on the word at S5+128, with A1 marking a mode change. Mode 1 continues
            // after the mode-0 block, mode 0 runs the proximity test, mode 2 goes to L3, and any
            // other value goes to L1 unchanged.
            c.V1 = mm.ReadU32((c.S5 + 128u));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A1 = 0u;
            }
            else
            {
                c.A1 = 0u;
                if (c.V1 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L1;
                    goto L3;
                }
                // Mode 0 zeroes the target at 140. It acts only when the final S6 is within 128
                // below the halfword at 13278 plus 8 (with 100 stored there, -19 to 108 passes)
                // and |S7| < 56, where S7 is the halfword at 13274 minus S5+2.
                mm.WriteU32((c.S5 + 140u), (0u));
                c.A0 = 2147942400u;
                c.A0 = (uint)(short)mm.ReadU16((c.A0 + 13274u));
                c.V1 = (uint)(short)mm.ReadU16((c.S5 + 2u));
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mm.ReadU16((c.V0 + 13278u));
                c.T2 = mm.ReadU32((c.SP + 240u));
                c.V0 = c.V0 + 8u;
                c.V0 = c.V0 - c.T2;
                c.V0 = c.V0 & 65535u;
                c.V0 = (((c.V0) < 128u) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.S7 = c.A0 - c.V1;
                    goto L1;
                }
                c.S7 = c.A0 - c.V1;
                if ((int)c.S7 >= 0)
                {
                    c.V0 = c.S7;
                }
                else
                {
                    c.V0 = c.S7;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (((int)c.V0 < 56) ? 1u : 0u);
                if (c.V0 == 0u) goto L1;
                // Bit 0 of the word at offset 12064 selects mode 1, with a step of 655360 when S7
                // is positive or -655360 otherwise. Bit 1 then selects mode 2, with a step of
                // -524288 when S7 is positive or 524288 otherwise, overriding mode 1 when both
                // bits are set.
                c.V0 = 2147942400u;
                c.V0 = mm.ReadU32((c.V0 + 12064u));
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.A1 = 1u;
                    if ((int)c.S7 <= 0)
                    {
                        mm.WriteU32((c.S5 + 128u), (c.A1));
                    }
                    else
                    {
                        mm.WriteU32((c.S5 + 128u), (c.A1));
                        c.V0 = 655360u;
                        goto L2;
                    }
                    c.V0 = 4294311936u;
L2:
                    mm.WriteU32((c.S5 + 136u), (c.V0));
                }
                c.V0 = 2147942400u;
                c.V0 = mm.ReadU32((c.V0 + 12064u));
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    goto L1;
                }
                c.V0 = 2u;
                c.A1 = 1u;
                if ((int)c.S7 <= 0)
                {
                    mm.WriteU32((c.S5 + 128u), (c.V0));
                }
                else
                {
                    mm.WriteU32((c.S5 + 128u), (c.V0));
                    c.V0 = 4294443008u;
                    mm.WriteU32((c.S5 + 136u), (c.V0));
                    goto L1;
                }
                c.V0 = 524288u;
                mm.WriteU32((c.S5 + 136u), (c.V0));
                goto L1;
            }
            // Mode 1: while bit 0 of the word at 12064 stays set, only the target at 140 moves, to
            // 1310720 when S7 is positive or -1310720 otherwise. Once the bit clears, the mode
            // returns to 0 and the step becomes ±655360 by the sign of S7, with A1 marking the
            // change.
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)mm.ReadU16((c.A0 + 13274u));
            c.V1 = (uint)(short)mm.ReadU16((c.S5 + 2u));
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32((c.V0 + 12064u));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.S7 = c.A0 - c.V1;
            }
            else
            {
                c.S7 = c.A0 - c.V1;
                c.A1 = 1u;
                if ((int)c.S7 <= 0)
                {
                    mm.WriteU32((c.S5 + 128u), (0u));
                }
                else
                {
                    mm.WriteU32((c.S5 + 128u), (0u));
                    c.V0 = 655360u;
                    mm.WriteU32((c.S5 + 136u), (c.V0));
                    goto L1;
                }
                c.V0 = 4294311936u;
                mm.WriteU32((c.S5 + 136u), (c.V0));
                goto L1;
            }
            if ((int)c.S7 <= 0)
            {
                c.V0 = 1310720u;
            }
            else
            {
                c.V0 = 1310720u;
                mm.WriteU32((c.S5 + 140u), (c.V0));
                goto L1;
            }
            c.V0 = 4293656576u;
            mm.WriteU32((c.S5 + 140u), (c.V0));
            goto L1;
// Mode 2 zeroes the target, and once bit 1 of the word at 12064 is clear it returns to mode 0 and
// marks a change.
L3:
            mm.WriteU32((c.S5 + 140u), (0u));
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32((c.V0 + 12064u));
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A1 = 1u;
                mm.WriteU32((c.S5 + 128u), (0u));
            }
// Offset 156 is a countdown: a nonzero value is decremented. At zero, a mode change calls the
// function pointer at a fixed global with 1980 and restarts the count at 64; with no change,
// nothing is written.
L1:
            c.V0 = mm.ReadU32((c.S5 + 156u));
            if (c.V0 != 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                if (c.A1 == 0u) goto L5;
                c.V0 = 2147745792u;
                c.V0 = mm.ReadU32((c.V0 - 14372u));
                c.A0 = 1980u;
                c.RA = 2149326300u;
                Dispatcher.Call(c, m, (c.V0));
                c.V0 = 64u;
            }
            mm.WriteU32((c.S5 + 156u), (c.V0));
// Reloads RA, FP and S0..S7 from SP+280..316 and releases the 320-byte frame; every exit path
// passes through here.
L5:
            c.RA = mm.ReadU32((c.SP + 316u));
            c.FP = mm.ReadU32((c.SP + 312u));
            c.S7 = mm.ReadU32((c.SP + 308u));
            c.S6 = mm.ReadU32((c.SP + 304u));
            c.S5 = mm.ReadU32((c.SP + 300u));
            c.S4 = mm.ReadU32((c.SP + 296u));
            c.S3 = mm.ReadU32((c.SP + 292u));
            c.S2 = mm.ReadU32((c.SP + 288u));
            c.S1 = mm.ReadU32((c.SP + 284u));
            c.S0 = mm.ReadU32((c.SP + 280u));
            c.SP = c.SP + 320u;
        }
    }
}
