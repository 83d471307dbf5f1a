using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_80131EBC, which nothing defines
        /// <summary>
        /// Runs the load step for file type index A0. Indices 0 to 21 pick a handler through a word
        /// table, and 22 or more do nothing. Returns 0 in V0, or 0xFFFFFFFF when a sound bank step
        /// fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadFileSimToMem_Impl(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // === Prologue ===
            c.SP -= 80u;
            ram.WriteU32(c.SP + 68u, c.S1); // func save
            // The index is kept in S1, a saved register, so cases can still test it after their
            // calls.
            c.S1 = c.A0;
            // The compare is unsigned, so an index that is negative as a signed value is also out
            // of range. V0 is then 0 and is returned unchanged.
            c.V0 = (uint)(c.S1 < 22u ? 1 : 0); // sltiu
            ram.WriteU32(c.SP + 76u, c.RA); // save RA
            ram.WriteU32(c.SP + 72u, c.S2); // func save
            ram.WriteU32(c.SP + 64u, c.S0); // func save
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 << 2;
                // The table base is 0x800E0000 - 17016 = 0x800DBD88, so index 3 reads its entry at
                // 0x800DBD94.
                c.At = 0x800E0000u;
                c.At += c.V0;
                c.V0 = ram.ReadU32(c.At - 17016u);
                // Entries are code addresses, and each case matches one of them. Two indices can
                // share an entry, which is why some cases test S1 again.
                switch (c.V0)
                {
                    case 0x800E7E44u:
                        c.A1 = 0x80180000u;
                        c.A0 = 0u;
                        // Copies 16 words (64 bytes) from 0x80180000 to 0x80040000 - 14476 =
                        // 0x8003C774.
                        c.V1 = 0x80040000u;
                        c.V1 -= 14476u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.A0 + 1u;
                            c.V0 = ram.ReadU32(c.A1);
                            c.A1 = c.A1 + 4u;
                            ram.WriteU32(c.V1, c.V0);
                            c.V0 = (uint)((int)c.A0 < 16 ? 1 : 0);
                            c.V1 = c.V1 + 4u;
                        }
                        while (c.V0 != 0u);
                        c.V0 = 0u;
                        break;
                    case 0x800E7E78u:
                        c.A0 = 0x80280000u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.A3 = 704u;
                        c.V0 = 256u;
                        // 128 goes in S0 because a saved register survives LoadTPage, and the
                        // second upload uses it again.
                        c.S0 = 128u;
                        // The fifth to seventh arguments go in the stack slots at SP+16, +20 and
                        // +24, because the MIPS convention passes only four in registers.
                        ram.WriteU32(c.SP + 16u, c.V0);
                        ram.WriteU32(c.SP + 20u, c.V0);
                        ram.WriteU32(c.SP + 24u, c.S0);
                        c.RA = 0x800E7EA0u;
                        SoTN_main.LoadTPage(c, m);
                        c.A0 = 0x80280000u;
                        // The OR adds 0x4000 because that bit is clear, so the second upload reads
                        // from 0x80284000.
                        c.A0 = c.A0 | 16384u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.A3 = 704u;
                        c.V0 = 384u;
                        ram.WriteU32(c.SP + 16u, c.V0);
                        ram.WriteU32(c.SP + 20u, c.S0);
                        ram.WriteU32(c.SP + 24u, c.S0);
                        c.RA = 0x800E7EC8u;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E7ED0u:
                        c.A0 = 0x80080000u;
                        // 0x80080000 - 4124 = 0x8007EFE4. The next case reads 0x4000 further on,
                        // at 0x80082FE4.
                        c.A0 = c.A0 - 4124u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.A3 = 576u;
                        c.V0 = 256u;
                        ram.WriteU32(c.SP + 16u, c.V0);
                        ram.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = 128u;
                        ram.WriteU32(c.SP + 24u, c.V0);
                        c.RA = 0x800E7F50u;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E7EF8u:
                        c.A0 = 0x80080000u;
                        c.A0 = c.A0 + 12260u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.A3 = 576u;
                        c.V0 = 384u;
                        ram.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = 256u;
                        ram.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = 128u;
                        ram.WriteU32(c.SP + 24u, c.V0);
                        c.RA = 0x800E7F50u;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E7F24u:
                        c.A0 = 0x80280000u;
                        c.A1 = 2u;
                        c.A2 = 0u;
                        c.A3 = 32u;
                        c.V0 = 256u;
                        ram.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = 96u;
                        ram.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = 112u;
                        ram.WriteU32(c.SP + 24u, c.V0);
                        c.RA = 0x800E7F50u;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E7F58u:
                        c.A0 = 0x80180000u;
                        c.A1 = 256u;
                        c.RA = 0x800E7F64u;
                        SoTN_dra.LoadStageTileset(c, m);
                        c.A0 = 0u;
                        c.RA = 0x800E7F6Cu;
                        SoTN_main.DrawSync(c, m);
                        // The rect address is 0x800B0000 - 12904 = 0x800ACD98, and S0 + 16 below
                        // is 0x800ACDA8. The rects used here lie at 8-byte steps from 0x800ACD98
                        // to 0x800ACDE0.
                        c.S0 = 0x800B0000u;
                        c.S0 -= 12904u;
                        c.A1 = 0x800A0000u;
                        c.A1 += 1228u; // addiu
                        c.A0 = c.S0;
                        c.RA = 0x800E7F84u;
                        SoTN_main.LoadImage(c, m);
                        c.A0 = c.S0 + 16u;
                        c.A1 = 0x801C0000u;
                        c.RA = 0x800E7F90u;
                        SoTN_main.LoadImage(c, m);
                        // Loops until DrawSync(1) returns 0, so both uploads have finished before
                        // the read-back. 0x800B0000 - 12888 is rect 0x800ACDA8, the one just
                        // loaded from 0x801C0000.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 1u;
                            c.RA = 0x800E7F98u;
                            SoTN_main.DrawSync(c, m);
                        }
                        while (c.V0 != 0u);
                        c.A0 = 0x800B0000u;
                        c.A0 -= 12888u;
                        c.A1 = 0x80070000u;
                        // Reads back into 0x80070000 - 5172 = 0x8006EBCC.
                        c.A1 -= 5172u;
                        c.RA = 0x800E81DCu;
                        SoTN_main.StoreImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E7FB8u:
                        c.A0 = 0x80280000u;
                        c.A1 = 0u;
                        c.RA = 0x800E7FC4u;
                        SoTN_dra.LoadStageTileset(c, m);
                        // DrawSync(0) comes before StoreImage so the tileset upload is done when
                        // rect 0x800ACDB8 is read into 0x8006CBCC.
                        c.A0 = 0u;
                        c.RA = 0x800E7FCCu;
                        SoTN_main.DrawSync(c, m);
                        c.S0 = 0x80070000u;
                        c.S0 -= 13364u;
                        c.S2 = 0x800B0000u;
                        c.S2 -= 12872u;
                        c.A0 = c.S2;
                        c.A1 = c.S0;
                        c.RA = 0x800E7FE8u;
                        SoTN_main.StoreImage(c, m);
                        c.V0 = 11u;
                        // Only index 11 also stores that rect into 0x80070BCC (0x8006CBCC +
                        // 0x4000) and then loads rect 0x800ACDB0 from that buffer. The DrawSync(0)
                        // between these steps holds the load until the store has ended.
                        if (c.S1 == c.V0)
                        {
                            c.V0 = 0u;
                            c.S0 = c.S0 + 16384u;
                            c.A0 = c.S2;
                            c.A1 = c.S0;
                            c.RA = 0x800E8004u;
                            SoTN_main.StoreImage(c, m);
                            c.A0 = 0u;
                            c.RA = 0x800E800Cu;
                            SoTN_main.DrawSync(c, m);
                            c.A0 = c.S2 - 8u;
                            c.A1 = c.S0;
                            c.RA = 0x800E8018u;
                            SoTN_main.LoadImage(c, m);
                        }
                        c.V0 = 0u;
                        break;
                    case 0x800E8020u:
                        c.A0 = 0x80280000u;
                        c.A1 = 256u;
                        c.RA = 0x800E802Cu;
                        SoTN_dra.LoadStageTileset(c, m);
                        c.V0 = 13u;
                        // Only index 13 also loads rect 0x800ACD98 from 0x800A04CC, the same pair
                        // the earlier tileset case loads first.
                        if (c.S1 == c.V0)
                        {
                            c.A0 = 0x800B0000u;
                            c.A0 -= 12904u;
                            c.A1 = 0x800A0000u;
                            c.A1 += 1228u; // addiu
                            c.RA = 0x800E8050u;
                            SoTN_main.LoadImage(c, m);
                        }
                        // A single DrawSync(0) waits for the tileset and, for index 13, for the
                        // image as well.
                        c.A0 = 0u;
                        c.RA = 0x800E8058u;
                        SoTN_main.DrawSync(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E8060u:
                        c.S0 = 1u;
                        // Waits until SsVabTransCompleted(0) returns 1 before SsVabOpenHeadSticky
                        // is called.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 0u;
                            c.RA = 0x800E806Cu;
                            SoTN_main.SsVabTransCompleted(c, m);
                        }
                        while (c.V0 != c.S0);
                        // The pointer is read from 0x8013644C. Its word at +4 goes in A0 here, and
                        // the next case uses its word at +8.
                        c.V0 = 0x80130000u;
                        c.V0 = ram.ReadU32(c.V0 + 25676u);
                        c.A1 = 0x800A0000u;
                        // The word at 0x800A0248 goes in A1 and also indexes the table at
                        // 0x800BD1C8 (0x800C0000 - 11832) for A2. For example, a value of 2 reads
                        // 0x800BD1D0.
                        c.A1 = ram.ReadU32(c.A1 + 584u);
                        c.A0 = ram.ReadU32(c.V0 + 4u);
                        c.V0 = c.A1 << 2;
                        c.At = 0x800C0000u;
                        c.At = c.At + c.V0;
                        c.A2 = ram.ReadU32(c.At - 11832u);
                        c.RA = 0x800E80A0u;
                        SoTN_main.SsVabOpenHeadSticky(c, m);
                        // A negative result returns 0xFFFFFFFF, and anything else returns 0.
                        if ((int)c.V0 >= 0)
                        {
                            c.V0 = 0u;
                        }
                        else
                        {
                            c.V0 = 0u;
                            Interrupts.Poll(c, m);
                            c.V0 = 0xffffffffu;
                        }
                        break;
                    case 0x800E80B0u:
                        c.V0 = 0x80130000u;
                        c.V0 = ram.ReadU32(c.V0 + 25676u);
                        c.A2 = 0x800A0000u;
                        c.A2 = ram.ReadU32(c.A2 + 584u);
                        c.A1 = ram.ReadU32(c.V0 + 8u);
                        c.A0 = 0x80280000u;
                        c.RA = 0x800E80CCu;
                        SoTN_main.SsVabTransBodyPartly(c, m);
                        // On 0xFFFFFFFF this returns -1 at once without waiting. Otherwise it
                        // waits until SsVabTransCompleted(0) returns 1 and then returns 0.
                        c.V1 = 0xffffffffu;
                        if (c.V0 == c.V1)
                        {
                            c.S0 = 1u;
                            Interrupts.Poll(c, m);
                            c.V0 = 0xffffffffu;
                        }
                        else
                        {
                            c.S0 = 1u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = 0u;
                                c.RA = 0x800E80E0u;
                                SoTN_main.SsVabTransCompleted(c, m);
                                if (c.V0 == c.S0)
                                    break;
                                c.V0 = 0u;
                            }
                            c.V0 = 0u;
                        }
                        break;
                    case 0x800E80F0u:
                        c.V1 = 0x80090000u;
                        // State word at 0x800974A0. A value of 2 calls func_80131EBC with 514 and
                        // then reads the word again, and a value of 6 then calls it with 516. So a
                        // 2 that the first call turns into 6 runs both calls.
                        c.V1 = ram.ReadU32(c.V1 + 29856u);
                        c.V0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 6u;
                        }
                        else
                        {
                            c.V0 = 6u;
                            c.A0 = 0x800C0000u;
                            // 0x800C0000 - 24452 = 0x800BA07C, the same A0 for both calls.
                            c.A0 = c.A0 - 24452u;
                            c.A1 = 514u;
                            c.RA = 0x800E8114u;
                            func_80131EBC(c, m);
                            c.V1 = 0x80090000u;
                            c.V1 = ram.ReadU32(c.V1 + 29856u);
                            c.V0 = 6u;
                        }
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0u;
                            c.A0 = 0x800C0000u;
                            c.A0 = c.A0 - 24452u;
                            c.A1 = 516u;
                            c.RA = 0x800E8138u;
                            func_80131EBC(c, m);
                        }
                        c.V0 = 0u;
                        break;
                    case 0x800E8140u:
                        // Loads rect 0x800ACDC0 from 0x80180000. The next three cases load rects
                        // 0x800ACDD0, 0x800ACDE0 and 0x800ACDD8 from 0x80280000.
                        c.A0 = 0x800B0000u;
                        c.A0 -= 12864u;
                        c.A1 = 0x80180000u;
                        c.RA = 0x800E8150u;
                        SoTN_main.LoadImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E8158u:
                        c.A0 = 0x800B0000u;
                        c.A0 -= 12848u;
                        c.A1 = 0x80280000u;
                        c.RA = 0x800E8188u;
                        SoTN_main.LoadImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E8168u:
                        c.A0 = 0x800B0000u;
                        c.A0 -= 12832u;
                        c.A1 = 0x80280000u;
                        c.RA = 0x800E8188u;
                        SoTN_main.LoadImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E8178u:
                        c.A0 = 0x800B0000u;
                        c.A0 -= 12840u;
                        c.A1 = 0x80280000u;
                        c.RA = 0x800E8188u;
                        SoTN_main.LoadImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E8190u:
                        // Loads rect 0x800ACDB8 from 0x80280000, then stores it into 0x80070BCC,
                        // the same buffer index 11 uses above.
                        c.S0 = 0x800B0000u;
                        c.S0 -= 12872u;
                        c.A0 = c.S0;
                        c.A1 = 0x80280000u;
                        c.RA = 0x800E81A4u;
                        SoTN_main.LoadImage(c, m);
                        c.A1 = 0x80070000u;
                        c.A1 += 3020u;
                        c.A0 = c.S0;
                        c.RA = 0x800E81DCu;
                        SoTN_main.StoreImage(c, m);
                        c.V0 = 0u;
                        break;
                    case 0x800E81B4u:
                        // Rect 0x800ACDA8 is loaded from 0x80280000 and stored into 0x8006CBCC.
                        c.S0 = 0x800B0000u;
                        c.S0 -= 12888u;
                        c.A0 = c.S0;
                        c.A1 = 0x80280000u;
                        c.RA = 0x800E81C8u;
                        SoTN_main.LoadImage(c, m);
                        c.A0 = c.S0;
                        c.A1 = 0x80070000u;
                        c.A1 -= 13364u;
                        c.RA = 0x800E81DCu;
                        SoTN_main.StoreImage(c, m);
                        c.V0 = 0u;
                        break;
                    // An entry that needs no work and returns 0.
                    case 0x800E81DCu:
                        c.V0 = 0u;
                        break;
                    default:
                        // An entry not listed above is run through the dispatcher by its address.
                        // This method then returns at once and skips the epilogue below.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Reached by every listed case and by indices 22 and above, with the result in V0.
            c.RA = ram.ReadU32(c.SP + 76u); // restore RA
            c.S2 = ram.ReadU32(c.SP + 72u); // func restore
            c.S1 = ram.ReadU32(c.SP + 68u); // func restore
            c.S0 = ram.ReadU32(c.SP + 64u); // func restore
            c.SP = c.SP + 80u;
        }
#endif
    }
}
