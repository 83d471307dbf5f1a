/*
 * Runs one update of the guest entity at A0, which fills a chain of linked 52-byte records,
 * animates them in stages and then destroys itself. The main method branches on the u16 step at
 * +0x2C. Step 0 runs InitStageNamePopup and, if that succeeds, UpdateStageNamePopupOpen in the
 * same call; 1 runs the open handler; 2 counts down; 3 runs UpdateStageNamePopupClose, whose true
 * result leads to DestroyEntity_bo3. All helpers read the entity from S2 and share its fields:
 * sub-step +0x2E, timer +0x80, levels +0x90/+0x92, and the chain pointers +0x7C, +0x84, +0x88 and
 * +0x8C that Init stores.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Entry point for one update of the entity passed in A0. It keeps a 168-byte guest stack
        /// frame and saves RA and S0–S4, because the helpers below overwrite S0, S1, S3 and S4 and
        /// S2 is taken over as the entity pointer. The frame is restored at the end on every path
        /// except the one where the open handler hands control to Dispatcher.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_EntityStageNamePopup(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 168u;
            ps.WriteU32(c.SP + 152u, c.S2);
            // From here on S2 carries the entity pointer for this method and for every helper,
            // which read it from the register instead of taking a parameter.
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 164u, c.RA);
            ps.WriteU32(c.SP + 160u, c.S4);
            ps.WriteU32(c.SP + 156u, c.S3);
            ps.WriteU32(c.SP + 148u, c.S1);
            ps.WriteU32(c.SP + 144u, c.S0);
            c.A0 = ps.ReadU16(c.S2 + 44u);
            // A2 = 1 is the step-1 comparison here and is also read by UpdateStageNamePopupClose
            // as its sub-step 1 marker, so it must still hold 1 when that helper runs; nothing
            // below changes it before then.
            c.A2 = 1u;
            // These flags pick which tail runs after the step dispatch; on every path at most one
            // of them ends up true.
            bool destroy = false;
            bool open = false;
            if (c.A0 == c.A2)
            {
                c.V0 = c.A0 < 2u ? 1u : 0u;
                open = true;
            }
            else
            {
                c.V0 = c.A0 < 2u ? 1u : 0u;
                // A1 = 2 serves as the step-2 comparison here and as UpdateStageNamePopupClose's
                // sub-step 2 marker.
                c.A1 = 2u;
                if (c.V0 != 0u)
                {
                    if (c.A0 == 0u)
                    {
                        // Step 0: InitStageNamePopup returns true when the entity must be
                        // destroyed without ever showing. Otherwise the open handler runs in this
                        // same call, so the first open tick happens on the creation frame.
                        destroy = InitStageNamePopup(c, ps, m);
                        open = !destroy;
                    }
                }
                else if (c.A0 == c.A1)
                {
                    // Step 2 is a plain wait. The u32 timer at +0x80, set to 64 by the open
                    // handler's last stage, drops by one per call. On the 64th call it reaches 0,
                    // the sub-step is cleared and the step becomes 3, so closing starts on the
                    // following call.
                    c.V0 = 3u /* 0x3 */;
                    c.V0 = ps.ReadU32(c.S2 + 128u /* 0x80 */);
                    c.V0 = c.V0 - 1u;
                    ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 3u /* 0x3 */;
                        ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)0);
                        ps.WriteU16(c.S2 + 44u /* 0x2C */, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 3u /* 0x3 */;
                    if (c.A0 == c.V0)
                    {
                        // Step 3: A0 still holds the step value 3. UpdateStageNamePopupClose
                        // compares its sub-step against A2, A1 and A0, that is 1, 2 and 3.
                        destroy = UpdateStageNamePopupClose(c, ps, m);
                    }
                }
            }
            // A true result means the sub-step's table entry matched no known handler and
            // Dispatcher already ran it. This method then returns at once and skips the
            // destroy/print tail and the register restore below.
            if (open && UpdateStageNamePopupOpen(c, ps, m))
            {
                return;
            }
            if (destroy)
            {
                // DestroyEntity_bo3 receives the entity in A0. Before each call RA is loaded with
                // the guest address just after the call site, so a callee that reads RA sees the
                // value a jump-and-link would leave there.
                c.A0 = c.S2;
                c.RA = 2149255896u;
                DestroyEntity_bo3(c, m);
            }
            else
            {
                // The entity is still alive, so print the step and then the sub-step through
                // FntPrint. Each call sets A0 to a fixed guest address (the two addresses are 16
                // bytes apart) and passes the value in A1.
                c.A1 = ps.ReadU16(c.S2 + 44u /* 0x2C */);
                c.A0 = 2149187584u;
                c.A0 = c.A0 - 13296u;
                c.RA = 2149255924u;
                SoTN_main.FntPrint(c, m);
                c.A1 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                c.A0 = 2149187584u;
                c.A0 = c.A0 - 13280u;
                c.RA = 2149255944u;
                SoTN_main.FntPrint(c, m);
            }
            // Restore the registers saved in the prologue from the same slots and release the
            // 168-byte frame.
            c.RA = ps.ReadU32(c.SP + 164u);
            c.S4 = ps.ReadU32(c.SP + 160u);
            c.S3 = ps.ReadU32(c.SP + 156u);
            c.S2 = ps.ReadU32(c.SP + 152u);
            c.S1 = ps.ReadU32(c.SP + 148u);
            c.S0 = ps.ReadU32(c.SP + 144u);
            c.SP = c.SP + 168u;
        }

        /// <summary>
        /// Builds the popup's records on its first call and returns true when the entity should be
        /// destroyed instead. It then calls a routine through a global function pointer with A0 = 4
        /// and A1 = 87; a 16-bit result of -1 means failure. Otherwise the result is an index that
        /// selects the head record of a chain. That chain is stamped with fixed field values, and
        /// its sub-chains are remembered in the entity for the later stages.
        /// </summary>
        private static bool InitStageNamePopup(CpuContext c, PSMemory ps, IMemory m)
        {
            // A nonzero u32 at this global vetoes the popup before anything is set up.
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0u) return true;
            // The open handler's last stage sets this byte to 1. While it stays nonzero, any new
            // popup returns true here and is destroyed at creation.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU8(c.V0 - 16914u);
            if (c.V0 != 0u) return true;
            // BO3_InitializeEntity works on the entity still held in S2; A0 is a fixed guest
            // address handed to it.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1380u /* 0x564 */;
            c.RA = 2149252928u;
            BO3_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Load a routine address from a global slot and call it with A0 = 4 and A1 = 87. The
            // code below then fills exactly 87 records (4 + 2 + 1 + 80) by following next
            // pointers, so it relies on the chain holding at least that many.
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 87u;
            c.RA = 2149252952u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extend the low 16 bits of the return value. A result of 0xFFFF becomes -1, the
            // failure value, and the entity is destroyed.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                return true;
            }
            // Multiply the index by 52 using shifts and adds: 3x, then 12x, then 13x, then 52x.
            // For example, index 2 gives 104, so S0 points at the third 52-byte record of the
            // array at the base formed below.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u /* 0x6FEC */;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S2 + 52u /* 0x34 */);
            c.V1 = 8388608u /* 0x800000 */;
            // Keep the index at +0x64 and the record pointer at +0x7C, the chain head that later
            // stages reuse. Also set bit 23 (0x800000) of the u32 at +0x34.
            ps.WriteU32(c.S2 + 100u /* 0x64 */, c.A0);
            ps.WriteU32(c.S2 + 124u /* 0x7C */, c.S0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S2 + 52u /* 0x34 */, c.V0);
            // Each record's first u32 is its next pointer. This pass sets the u16 at +0x32 to 8 on
            // every record until a zero next pointer ends the chain.
            if (c.S0 != 0u)
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Fill the first four records from the head, two per pass over two passes. Each
            // record's u16 fields are written in equal pairs (+0x8/+0x20, +0x14/+0x2C, +0xA/+0x16,
            // +0x22/+0x2E). The first record of a pass gets 12, 128, 157 and 197; the second gets
            // 128, 244, 157 and 197.
            c.S0 = ps.ReadU32(c.S2 + 124u /* 0x7C */);
            c.S1 = 0u;
            c.S3 = 17u /* 0x11 */;
            c.T7 = 415u /* 0x19F */;
            c.T2 = 4u;
            c.T1 = 120u /* 0x78 */;
            c.T0 = 40u /* 0x28 */;
            c.A3 = 12u;
            c.A2 = 157u /* 0x9D */;
            c.A1 = 128u /* 0x80 */;
            c.A0 = 197u /* 0xC5 */;
            c.V1 = 8u;
            c.V0 = 192u /* 0xC0 */;
            while (true)
            {
                Interrupts.Poll(c, m);
                // V0 is the value written to +0x26: 192 on the first pass and 191 on the second.
                // V0 is reset to 192 at the loop end, and the old S1 (0, then 1) is subtracted
                // here.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u /* 0x7C */;
                c.T6 = 64u /* 0x40 */;
                c.T3 = 104u /* 0x68 */;
                ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.S3);
                ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.T7);
                ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.T2);
                ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.T2);
                ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.T1);
                ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.T1);
                ps.WriteU8(c.S0 + 25u /* 0x19 */, 0);
                ps.WriteU8(c.S0 + 13u /* 0xD */, 0);
                ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.T0);
                ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.T0);
                ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.A3);
                ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.A3);
                ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.A2);
                ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.A2);
                ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.A1);
                ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.A1);
                ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.V0);
                ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                c.S0 = ps.ReadU32(c.S0);
                c.T5 = 244u /* 0xF4 */;
                ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.S3);
                ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.T7);
                ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.V1);
                ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.V1);
                ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.T4);
                ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.T4);
                ps.WriteU8(c.S0 + 25u /* 0x19 */, (byte)c.T6);
                ps.WriteU8(c.S0 + 13u /* 0xD */, (byte)c.T6);
                ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.T3);
                ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.T3);
                ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.A1);
                ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.A1);
                ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.A2);
                ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.V0);
                // S1 < 2 ends the loop after two passes, that is four records. The comparison
                // overwrites V0 only after both +0x26 writes have used it.
                c.V0 = c.S1 < 2u ? 1u : 0u;
                ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.A2);
                ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.T5);
                ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.T5);
                ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                c.S0 = ps.ReadU32(c.S0);
                if (c.V0 == 0u) break;
                c.V0 = 192u /* 0xC0 */;
            }
            c.V0 = 192u /* 0xC0 */;
            c.S1 = 0u;
            c.T8 = 17u /* 0x11 */;
            c.S4 = 415u /* 0x19F */;
            c.T2 = 17u /* 0x11 */;
            c.A2 = 413u /* 0x19D */;
            c.V0 = 4u;
            // The fifth record is remembered at +0x88. It and the record after it are the pair the
            // open handler fades through the level at +0x90.
            ps.WriteU32(c.S2 + 136u /* 0x88 */, c.S0);
            ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.V0);
            ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.V0);
            c.V0 = 120u /* 0x78 */;
            c.T1 = 40u /* 0x28 */;
            c.A1 = 12u;
            c.A0 = 157u /* 0x9D */;
            ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.V0);
            ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.V0);
            c.V0 = 128u /* 0x80 */;
            c.V1 = 197u /* 0xC5 */;
            c.T0 = 191u /* 0xBF */;
            c.A3 = 8u;
            ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.T2);
            ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.A2);
            ps.WriteU8(c.S0 + 25u /* 0x19 */, 0);
            ps.WriteU8(c.S0 + 13u /* 0xD */, 0);
            ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.T1);
            ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.T1);
            ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.A1);
            ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.A1);
            ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.A0);
            ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.A0);
            ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V1);
            ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V1);
            ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.T0);
            ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.A3);
            // Sixth record: the +0x8/+0x14 pairs run 128..244 instead of the fifth record's
            // 12..128. It reuses T4, T6, T3 and T5, which still hold 124, 64, 104 and 244 from the
            // loop above.
            c.S0 = ps.ReadU32(c.S0);
            c.T7 = 12u;
            ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.A2);
            c.A2 = 8u;
            ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.T2);
            ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.A2);
            ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.A2);
            ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.T4);
            ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.T4);
            ps.WriteU8(c.S0 + 25u /* 0x19 */, (byte)c.T6);
            ps.WriteU8(c.S0 + 13u /* 0xD */, (byte)c.T6);
            ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.T3);
            ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.T3);
            ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.A0);
            ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.A0);
            ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.T5);
            ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.T5);
            ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V1);
            ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V1);
            ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.T0);
            ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.A3);
            c.S0 = ps.ReadU32(c.S0);
            c.S3 = 128u /* 0x80 */;
            // The seventh record is remembered at +0x84. The open handler sets all its pairs to
            // one point and then widens them, and the closing handler's last stage squeezes them.
            ps.WriteU32(c.S2 + 132u /* 0x84 */, c.S0);
            // These two fields are written and then read back: +0xC into V1 and +0x18 into A0. The
            // values are stored again later at +0x24 and +0x30, so those fields get 0 and 64.
            ps.WriteU8(c.S0 + 12u /* 0xC */, 0);
            c.V1 = ps.ReadU8(c.S0 + 12u /* 0xC */);
            c.A3 = 4u;
            ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.T6);
            c.A0 = ps.ReadU8(c.S0 + 24u /* 0x18 */);
            c.V0 = 3u;
            ps.WriteU8(c.S0 + 7u /* 0x7 */, (byte)c.V0);
            c.V0 = 26u /* 0x1A */;
            ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.V0);
            c.V0 = 351u /* 0x15F */;
            ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.V0);
            c.V0 = 192u /* 0xC0 */;
            ps.WriteU8(c.S0 + 13u /* 0xD */, (byte)c.V0);
            ps.WriteU8(c.S0 + 25u /* 0x19 */, (byte)c.V0);
            c.V0 = 255u /* 0xFF */;
            ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.V0);
            ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.V0);
            c.V0 = 155u /* 0x9B */;
            ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V0);
            c.V0 = 199u /* 0xC7 */;
            ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V0);
            c.V0 = 16u /* 0x10 */;
            ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.A1);
            ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.A1);
            ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.T5);
            ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.T5);
            // Bytes +0x4..+0x6 are written and the u32 at +0x4 is then copied to +0x10; likewise
            // +0x1C..+0x1E are copied as a word into +0x28. The copied word includes the fourth
            // byte, so +0x13 receives the 3 written to +0x7, while +0x2B gets whatever +0x1F held.
            ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
            ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.T1);
            ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.V1);
            ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.A0);
            ps.WriteU8(c.S0 + 6u /* 0x6 */, 0);
            c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
            c.V0 = 56u /* 0x38 */;
            ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.A2);
            ps.WriteU8(c.S0 + 29u /* 0x1D */, 0);
            ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
            c.A0 = ps.ReadU32(c.S0 + 28u /* 0x1C */);
            c.V0 = 176u /* 0xB0 */;
            ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.V0);
            c.V0 = 29u /* 0x1D */;
            ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
            ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V1);
            ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A0);
            c.S0 = ps.ReadU32(c.S0);
            c.A2 = 120u /* 0x78 */;
            // The eighth record starts the chain stored at +0x8C: 80 records built by the two
            // loops below, 40 each. The closing handler later feeds this chain to
            // BO3_StageNamePopupDissolver.
            ps.WriteU32(c.S2 + 140u /* 0x8C */, c.S0);
            c.V1 = c.S1 + 157u /* 0x9D */;
            // The first loop builds 40 one-step strips. For pass i, +0xA/+0x16 = 157 + i,
            // +0x22/+0x2E = 158 + i, +0xD/+0x19 = i and +0x25/+0x31 = i + 1, with the other pairs
            // fixed at 12 and 128. For example, pass 5 gets 162/163 and 5/6. S1 is already
            // incremented when compared, so passes 0..39 run.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u /* 0x9E */;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.V0);
                ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.V0);
                c.V0 = 168u /* 0xA8 */;
                ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V1);
                ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V1);
                // The three bytes at +0x4 become 120, 120 and 168. The u32 at +0x4 is then read
                // and copied to +0x10, +0x1C and +0x28, so all four words match, including the
                // +0x7 byte this loop never writes.
                ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.A2);
                ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.A2);
                ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.A0);
                c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                ps.WriteU8(c.S0 + 25u /* 0x19 */, (byte)c.A1);
                ps.WriteU8(c.S0 + 13u /* 0xD */, (byte)c.A1);
                c.A1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                c.V0 = 192u /* 0xC0 */;
                ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.V0);
                c.V0 = c.S1 < 40u ? 1u : 0u;
                ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.T8);
                ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.S4);
                ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.T7);
                ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.T7);
                ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.S3);
                ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.S3);
                ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.A3);
                ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.A3);
                ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.A2);
                ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.A2);
                ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.T7);
                ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V1);
                ps.WriteU32(c.S0 + 28u /* 0x1C */, c.A0);
                ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A1);
                c.S0 = ps.ReadU32(c.S0);
                if (c.V0 == 0u) break;
                c.V1 = c.S1 + 157u /* 0x9D */;
            }
            c.V1 = c.S1 + 157u /* 0x9D */;
            c.S1 = 0u;
            c.T4 = 17u /* 0x11 */;
            c.T3 = 128u /* 0x80 */;
            c.T2 = 244u /* 0xF4 */;
            c.T1 = 8u;
            c.T0 = 124u /* 0x7C */;
            c.A3 = 120u /* 0x78 */;
            c.V1 = c.S1 + 157u /* 0x9D */;
            // The second loop repeats the strips with the +0x8/+0x14 pairs at 128 and 244 and the
            // byte fields at i + 64 and i + 65. Its 40 passes bring the strip count to 80.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u /* 0x9E */;
                c.A1 = c.S1 + 64u /* 0x40 */;
                c.V0 = 415u /* 0x19F */;
                ps.WriteU16(c.S0 + 14u /* 0xE */, (ushort)c.V0);
                c.V0 = 168u /* 0xA8 */;
                ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V1);
                ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V1);
                ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.A3);
                ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.A3);
                ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                c.A2 = c.S1 + 65u /* 0x41 */;
                ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.A0);
                ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.A0);
                c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                c.S1 = c.S1 + 1u;
                ps.WriteU8(c.S0 + 25u /* 0x19 */, (byte)c.A1);
                ps.WriteU8(c.S0 + 13u /* 0xD */, (byte)c.A1);
                c.A1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                c.V0 = 192u /* 0xC0 */;
                ps.WriteU16(c.S0 + 38u /* 0x26 */, (ushort)c.V0);
                c.V0 = 12u;
                ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                c.V0 = c.S1 < 40u ? 1u : 0u;
                ps.WriteU16(c.S0 + 26u /* 0x1A */, (ushort)c.T4);
                ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.T3);
                ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.T3);
                ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.T2);
                ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.T2);
                ps.WriteU8(c.S0 + 12u /* 0xC */, (byte)c.T1);
                ps.WriteU8(c.S0 + 36u /* 0x24 */, (byte)c.T1);
                ps.WriteU8(c.S0 + 48u /* 0x30 */, (byte)c.T0);
                ps.WriteU8(c.S0 + 24u /* 0x18 */, (byte)c.T0);
                ps.WriteU8(c.S0 + 49u /* 0x31 */, (byte)c.A2);
                ps.WriteU8(c.S0 + 37u /* 0x25 */, (byte)c.A2);
                ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V1);
                ps.WriteU32(c.S0 + 28u /* 0x1C */, c.A0);
                ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A1);
                c.S0 = ps.ReadU32(c.S0);
                if (c.V0 == 0u) break;
                c.V1 = c.S1 + 157u /* 0x9D */;
            }
            c.V1 = c.S1 + 157u /* 0x9D */;
            c.V0 = 32u /* 0x20 */;
            // Timer for the first open stage. Returning false lets the caller run the open handler
            // in this same call.
            ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V0);
            return false;
        }

        /// <summary>
        /// Advances the open sequence by one tick. The u16 sub-step at +0x2E, when below 5, selects
        /// a 4-byte entry of a guest table. The loaded address is matched against five handler
        /// addresses; each handler does its work and, when finished, bumps the sub-step, or in the
        /// last one hands over to step 2. Sub-steps of 5 and up do nothing. An entry matching no
        /// handler is run through Dispatcher, and true is returned so the caller stops immediately.
        /// </summary>
        private static bool UpdateStageNamePopupOpen(CpuContext c, PSMemory ps, IMemory m)
        {
            c.V1 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                return false;
            }
            // Entry address = base + 4 × sub-step - 13264. For example, sub-step 3 reads the entry
            // 12 bytes past sub-step 0's.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 13264u);
            switch (c.V0)
            {
                case 2149254156u:
                    // Wait on the +0x80 timer. Init sets it to 32 and this handler already runs on
                    // the creation call, so it decrements on 32 calls and continues on the 33rd,
                    // when it reads 0.
                    c.V0 = ps.ReadU32(c.S2 + 128u /* 0x80 */);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V0 - 1u;
                        ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V0);
                        break;
                    }
                    c.V0 = c.V0 - 1u;
                    // Set the +0x84 record's +0x8/+0x20/+0x14/+0x2C fields to 128 and its
                    // +0xA/+0x16/+0x22/+0x2E fields to 177, so every pair holds a single point.
                    // Then set +0x32 to 21 and move to the next sub-step.
                    c.S0 = ps.ReadU32(c.S2 + 132u /* 0x84 */);
                    c.V0 = 128u /* 0x80 */;
                    ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.V0);
                    c.V0 = 177u /* 0xB1 */;
                    ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V0);
                    c.V0 = 21u /* 0x15 */;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                    break;
                case 2149254236u:
                    // Widen the +0x84 record each call. While +0xA is at least 156 (signed),
                    // +0xA/+0x16 drop by 4 and +0x22/+0x2E rise by 4. While +0x8 is at least 13,
                    // +0x8/+0x20 drop by 8 and +0x14/+0x2C rise by 8. A0 records whether either
                    // pair moved.
                    c.S0 = ps.ReadU32(c.S2 + 132u /* 0x84 */);
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10u /* 0xA */);
                    c.V1 = c.V0;
                    c.V0 = (int)c.V0 < 156 ? 1u : 0u;
                    c.A0 = 0u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1u;
                        c.V0 = ps.ReadU16(c.S0 + 34u /* 0x22 */);
                        c.V1 = c.V1 - 4u;
                        ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V1);
                        c.V0 = c.V0 + 4u;
                        ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V0);
                    }
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 8u /* 0x8 */);
                    c.V1 = c.V0;
                    c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.A0 | 1u;
                        c.V0 = ps.ReadU16(c.S0 + 20u /* 0x14 */);
                        c.V1 = c.V1 - 8u;
                        ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.V1);
                        c.V0 = c.V0 + 8u;
                        ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.V0);
                    }
                    // Worked example: from 177, the first pair moves 6 times to 153, and +0x22
                    // ends at 201. From 128, the second pair moves 15 times to 8, and +0x14 ends
                    // at 248. On the 16th call nothing moves, so the timer and both levels at
                    // +0x90/+0x92 are cleared and the sub-step advances.
                    c.V0 = c.A0 & 255u;
                    if (c.V0 != 0u) break;
                    c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                    ps.WriteU32(c.S2 + 128u /* 0x80 */, 0);
                    ps.WriteU16(c.S2 + 144u /* 0x90 */, (ushort)0);
                    ps.WriteU16(c.S2 + 146u /* 0x92 */, (ushort)0);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                    break;
                case 2149254388u:
                    // Raise the level at +0x90 by 3 per call; once its signed 16-bit value reaches
                    // 128, the sub-step advances. For example, from 0 it reads 129 after 43 calls
                    // (3 × 43).
                    c.V0 = ps.ReadU16(c.S2 + 144u /* 0x90 */);
                    c.V0 = c.V0 + 3u;
                    ps.WriteU16(c.S2 + 144u /* 0x90 */, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                    c.S1 = 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                    }
                    // Write the low byte of the level into twelve bytes (+0x4..+0x6, +0x10..+0x12,
                    // +0x1C..+0x1E, +0x28..+0x2A) of the two records starting at +0x88, and set
                    // their +0x32 to 117. The second record's +0x32 is written only once the loop
                    // decides to continue, so no third record is touched.
                    c.S0 = ps.ReadU32(c.S2 + 136u /* 0x88 */);
                    c.V1 = 117u /* 0x75 */;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU8(c.S2 + 144u /* 0x90 */);
                        c.S1 = c.S1 + 1u;
                        ps.WriteU8(c.S0 + 42u /* 0x2A */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41u /* 0x29 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40u /* 0x28 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29u /* 0x1D */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18u /* 0x12 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 17u /* 0x11 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16u /* 0x10 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
                        c.V0 = c.S1 < 2u ? 1u : 0u;
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.V0 == 0u) break;
                        ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    }
                    break;
                case 2149254532u:
                    // Lower +0x90 by 2, clamping it to 0 when its signed 16-bit value goes
                    // negative. Then write it to the same two records, now with +0x32 = 53.
                    c.V0 = ps.ReadU16(c.S2 + 144u /* 0x90 */);
                    c.V0 = c.V0 - 2u;
                    ps.WriteU16(c.S2 + 144u /* 0x90 */, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.S1 = 0u;
                    if ((int)c.V0 < 0)
                    {
                        ps.WriteU16(c.S2 + 144u /* 0x90 */, (ushort)0);
                    }
                    c.S0 = ps.ReadU32(c.S2 + 136u /* 0x88 */);
                    c.V1 = 53u /* 0x35 */;
                    do
                    {
                        Interrupts.Poll(c, m);
                        ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                        c.V0 = ps.ReadU8(c.S2 + 144u /* 0x90 */);
                        c.S1 = c.S1 + 1u;
                        ps.WriteU8(c.S0 + 42u /* 0x2A */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41u /* 0x29 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40u /* 0x28 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29u /* 0x1D */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18u /* 0x12 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 17u /* 0x11 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16u /* 0x10 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
                        c.V0 = c.S1 < 2u ? 1u : 0u;
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.V0 != 0u);
                    // While +0x90 is nonzero, +0x92 is 128 minus +0x90; after that it rises by 4
                    // per call. At 128 or more it is clamped to 128 and the sub-step advances.
                    // Worked from 129: over 64 calls +0x90 runs 127, 125, ..., 1 while +0x92 runs
                    // 1, 3, ..., 127. On call 65 +0x90 clamps to 0, and +0x92 = 131 is clamped to
                    // 128.
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 144u /* 0x90 */);
                    c.V1 = c.V0;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 128u /* 0x80 */;
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = ps.ReadU16(c.S2 + 146u /* 0x92 */);
                        c.V0 = c.V0 + 4u;
                    }
                    ps.WriteU16(c.S2 + 146u /* 0x92 */, (ushort)c.V0);
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 146u /* 0x92 */);
                    c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                    c.S1 = 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                        c.V1 = 128u /* 0x80 */;
                        ps.WriteU16(c.S2 + 146u /* 0x92 */, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                    }
                    // Apply +0x92 to the first four records of the +0x7C chain. The first two get
                    // +0x32 = 53; the walk then continues with S0 left on the third, and the next
                    // two get +0x32 = 21.
                    c.S0 = ps.ReadU32(c.S2 + 124u /* 0x7C */);
                    c.V1 = 53u /* 0x35 */;
                    do
                    {
                        Interrupts.Poll(c, m);
                        ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                        c.V0 = ps.ReadU8(c.S2 + 146u /* 0x92 */);
                        c.S1 = c.S1 + 1u;
                        ps.WriteU8(c.S0 + 42u /* 0x2A */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41u /* 0x29 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40u /* 0x28 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29u /* 0x1D */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18u /* 0x12 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 17u /* 0x11 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16u /* 0x10 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
                        c.V0 = c.S1 < 2u ? 1u : 0u;
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.V0 != 0u);
                    c.S1 = 0u;
                    c.V1 = 21u /* 0x15 */;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU8(c.S2 + 146u /* 0x92 */);
                        c.S1 = c.S1 + 1u;
                        ps.WriteU8(c.S0 + 42u /* 0x2A */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41u /* 0x29 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40u /* 0x28 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29u /* 0x1D */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18u /* 0x12 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 17u /* 0x11 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16u /* 0x10 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
                        c.V0 = c.S1 < 2u ? 1u : 0u;
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.V0 == 0u) break;
                        ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    }
                    break;
                case 2149254908u:
                    // Final open stage: set the first +0x88 record's +0x32 back to 8, arm a
                    // 64-call timer and switch the entity to step 2 with sub-step 0. It also sets
                    // to 1 the global byte that InitStageNamePopup checks, so any later Init
                    // returns true while that byte stays set.
                    c.S0 = ps.ReadU32(c.S2 + 136u /* 0x88 */);
                    c.V0 = 8u;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                    c.V0 = 64u /* 0x40 */;
                    ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V0);
                    c.V0 = 2u;
                    ps.WriteU16(c.S2 + 44u /* 0x2C */, (ushort)c.V0);
                    c.V0 = 1u;
                    ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)0);
                    c.At = 2147745792u;
                    ps.WriteU8(c.At - 16914u, (byte)c.V0);
                    break;
                default:
                    // The table entry matched no known handler: run the guest code at that address
                    // and report true so the caller returns at once.
                    Dispatcher.Call(c, m, c.V0);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one tick of the closing sequence and returns true once the entity should be
        /// destroyed. Its sub-step comparison values come from registers the caller left (A2 = 1,
        /// A1 = 2, A0 = 3), so it works only on the step-3 path. Sub-step 0 lowers +0x92 into two
        /// records. Sub-step 1 prepares the 80 strips and arms a 112-call timer. Sub-step 2 runs
        /// BO3_StageNamePopupDissolver until that timer expires. Sub-step 3 keeps dissolving while
        /// squeezing the +0x84 record until its pairs cross.
        /// </summary>
        private static bool UpdateStageNamePopupClose(CpuContext c, PSMemory ps, IMemory m)
        {
            c.V1 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
            // Sub-step 1 (matched against A2) first sets +0x32 to 8 on the first four records of
            // the +0x7C chain. S1 starts at 1, so the exit test S1 < 4 fails on the fourth write.
            if (c.V1 == c.A2)
            {
                c.V0 = c.V1 < 2u ? 1u : 0u;
                c.S0 = ps.ReadU32(c.S2 + 124u /* 0x7C */);
                c.S1 = 0u;
                c.V1 = 8u;
                c.S1 = c.S1 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S1 < 4u ? 1u : 0u;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                // Then prepare the 80 strips from +0x8C in four loops of 20, one pair of loops per
                // 40-strip group. Each strip gets 128 in bytes +0x4..+0x6, copied as a word to
                // +0x10, +0x1C and +0x28. It then gets a value in +0x13 (written after the copy,
                // so it replaces the copied byte), a Random_bo3 result masked to 0..3 in +0x1F, 0
                // in +0x2B and 53 in +0x32.
                c.S0 = ps.ReadU32(c.S2 + 140u /* 0x8C */);
                c.S1 = 0u;
                c.S3 = 128u /* 0x80 */;
                c.S4 = 53u /* 0x35 */;
                c.A1 = c.S1 << 2;
                // First 20 strips: +0x13 = 4 × i, that is 0, 4, ..., 76.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.S3);
                    c.V0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.S1 = c.S1 + 1u;
                    ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V0);
                    ps.WriteU32(c.S0 + 28u /* 0x1C */, c.V1);
                    ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A0);
                    ps.WriteU8(c.S0 + 19u /* 0x13 */, (byte)c.A1);
                    c.RA = 2149255304u;
                    Random_bo3(c, m);
                    c.V0 = c.V0 & 3u;
                    ps.WriteU8(c.S0 + 31u /* 0x1F */, (byte)c.V0);
                    c.V0 = c.S1 < 20u ? 1u : 0u;
                    ps.WriteU8(c.S0 + 43u /* 0x2B */, 0);
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.S4);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.A1 = c.S1 << 2;
                }
                c.A1 = c.S1 << 2;
                c.S1 = 0u;
                c.S3 = 128u /* 0x80 */;
                c.V0 = 20u;
                // Next 20 strips: +0x13 = -(4 × (20 - i)) as a byte. For example, i = 0 gives -80,
                // stored as 176, and i = 19 gives -4, stored as 252.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 << 2;
                    ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.S3);
                    c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.V0 = 0u - c.V0;
                    ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V1);
                    ps.WriteU32(c.S0 + 28u /* 0x1C */, c.A0);
                    ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A1);
                    ps.WriteU8(c.S0 + 19u /* 0x13 */, (byte)c.V0);
                    c.RA = 2149255408u;
                    Random_bo3(c, m);
                    c.V0 = c.V0 & 3u;
                    ps.WriteU8(c.S0 + 31u /* 0x1F */, (byte)c.V0);
                    c.V0 = 53u /* 0x35 */;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                    c.V0 = c.S1 < 20u ? 1u : 0u;
                    ps.WriteU8(c.S0 + 43u /* 0x2B */, 0);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.V0 = 20u;
                }
                c.V0 = 20u;
                c.S1 = 0u;
                c.S3 = 128u /* 0x80 */;
                c.S4 = 53u /* 0x35 */;
                c.A1 = c.S1 << 2;
                // The third and fourth loops repeat the same two ramps for the second group of 40
                // strips, as S0 keeps advancing along the chain.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.S3);
                    c.V0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.S1 = c.S1 + 1u;
                    ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V0);
                    ps.WriteU32(c.S0 + 28u /* 0x1C */, c.V1);
                    ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A0);
                    ps.WriteU8(c.S0 + 19u /* 0x13 */, (byte)c.A1);
                    c.RA = 2149255508u;
                    Random_bo3(c, m);
                    c.V0 = c.V0 & 3u;
                    ps.WriteU8(c.S0 + 31u /* 0x1F */, (byte)c.V0);
                    c.V0 = c.S1 < 20u ? 1u : 0u;
                    ps.WriteU8(c.S0 + 43u /* 0x2B */, 0);
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.S4);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.A1 = c.S1 << 2;
                }
                c.A1 = c.S1 << 2;
                c.S1 = 0u;
                c.S3 = 128u /* 0x80 */;
                c.V0 = 20u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 << 2;
                    ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.S3);
                    ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.S3);
                    c.V1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A0 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.A1 = ps.ReadU32(c.S0 + 4u /* 0x4 */);
                    c.V0 = 0u - c.V0;
                    ps.WriteU32(c.S0 + 16u /* 0x10 */, c.V1);
                    ps.WriteU32(c.S0 + 28u /* 0x1C */, c.A0);
                    ps.WriteU32(c.S0 + 40u /* 0x28 */, c.A1);
                    ps.WriteU8(c.S0 + 19u /* 0x13 */, (byte)c.V0);
                    c.RA = 2149255612u;
                    Random_bo3(c, m);
                    c.V0 = c.V0 & 3u;
                    ps.WriteU8(c.S0 + 31u /* 0x1F */, (byte)c.V0);
                    c.V0 = 53u /* 0x35 */;
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V0);
                    c.V0 = c.S1 < 20u ? 1u : 0u;
                    ps.WriteU8(c.S0 + 43u /* 0x2B */, 0);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.V0 = 20u;
                }
                c.V0 = 20u;
                // Arm the dissolve timer with 112 calls and move to sub-step 2.
                c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                c.V1 = 112u /* 0x70 */;
                ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V1);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                return false;
            }
            // Sub-step 0 skips two records of the +0x7C chain. It writes the low byte of +0x92
            // into the twelve bytes of the third and fourth records and sets their +0x32 to 21,
            // the same pair the open handler's last level stage set to 21.
            c.V0 = c.V1 < 2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.S1 = 0u;
                if (c.V1 != 0u) return false;
                c.S0 = ps.ReadU32(c.S2 + 124u /* 0x7C */);
                c.S0 = ps.ReadU32(c.S0);
                c.V1 = 21u /* 0x15 */;
                c.S0 = ps.ReadU32(c.S0);
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 50u /* 0x32 */, (ushort)c.V1);
                    c.V0 = ps.ReadU8(c.S2 + 146u /* 0x92 */);
                    c.S1 = c.S1 + 1u;
                    ps.WriteU8(c.S0 + 42u /* 0x2A */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 41u /* 0x29 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 40u /* 0x28 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 30u /* 0x1E */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 29u /* 0x1D */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 28u /* 0x1C */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 18u /* 0x12 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 17u /* 0x11 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 16u /* 0x10 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 6u /* 0x6 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 5u /* 0x5 */, (byte)c.V0);
                    ps.WriteU8(c.S0 + 4u /* 0x4 */, (byte)c.V0);
                    c.V0 = c.S1 < 2u ? 1u : 0u;
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.V0 != 0u);
                // Then lower +0x92 by 4; when it goes negative it is clamped to 0 and the sub-step
                // advances. From 128 the writes use 128, 124, ..., 0, and the 33rd call ends the
                // stage.
                c.V0 = ps.ReadU16(c.S2 + 146u /* 0x92 */);
                c.V0 = c.V0 - 4u;
                ps.WriteU16(c.S2 + 146u /* 0x92 */, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) return false;
                c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                ps.WriteU16(c.S2 + 146u /* 0x92 */, (ushort)0);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                return false;
            }
            // Sub-step 2 (matched against A1) calls BO3_StageNamePopupDissolver with A0 set to
            // each record from +0x8C to the end of the chain. It then counts down the 112-call
            // timer and advances when the timer hits 0.
            if (c.V1 == c.A1)
            {
                c.S0 = ps.ReadU32(c.S2 + 140u /* 0x8C */);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149255688u;
                        BO3_StageNamePopupDissolver(c, m);
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.V0 = ps.ReadU32(c.S2 + 128u /* 0x80 */);
                c.V0 = c.V0 - 1u;
                ps.WriteU32(c.S2 + 128u /* 0x80 */, c.V0);
                if (c.V0 != 0u) return false;
                c.V0 = ps.ReadU16(c.S2 + 46u /* 0x2E */);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 46u /* 0x2E */, (ushort)c.V0);
                return false;
            }
            // Sub-step 3 (matched against A0) keeps dissolving the strips, then moves the +0x84
            // record's pairs by 2: +0xA/+0x16 up, +0x22/+0x2E down, +0x8/+0x20 down and
            // +0x14/+0x2C up.
            if (c.V1 != c.A0) return false;
            c.S0 = ps.ReadU32(c.S2 + 140u /* 0x8C */);
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149255768u;
                    BO3_StageNamePopupDissolver(c, m);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.S0 = ps.ReadU32(c.S2 + 132u /* 0x84 */);
            c.V0 = ps.ReadU16(c.S0 + 10u /* 0xA */);
            c.V1 = ps.ReadU16(c.S0 + 8u /* 0x8 */);
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 10u /* 0xA */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 22u /* 0x16 */, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 34u /* 0x22 */);
            c.V1 = c.V1 - 2u;
            ps.WriteU16(c.S0 + 8u /* 0x8 */, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S0 + 32u /* 0x20 */);
            // +0xA and +0x22 are each re-read after their own update, so the test below compares
            // the new values.
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 10u /* 0xA */);
            c.V0 = c.V0 - 2u;
            ps.WriteU16(c.S0 + 34u /* 0x22 */, (ushort)c.V0);
            ps.WriteU16(c.S0 + 46u /* 0x2E */, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 20u /* 0x14 */);
            c.V1 = c.V1 - 2u;
            ps.WriteU16(c.S0 + 32u /* 0x20 */, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 34u /* 0x22 */);
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 20u /* 0x14 */, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44u /* 0x2C */);
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 44u /* 0x2C */, (ushort)c.V0);
            // Returns true, ending the entity, once the signed +0x22 falls below +0xA. With the
            // 153 and 201 the open stages leave, the gap shrinks by 4 per call: 12 calls make both
            // 177, and the 13th gives 179 against 175.
            return c.V1 != 0u;
        }
    }
}
