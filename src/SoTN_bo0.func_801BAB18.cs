/*
 * Updates another stage entity as a step machine on the halfword at entity+44, with +46 as a
 * sub-step and +48 as a parameter that picks mirrored constants in most steps. Step 0 initializes
 * the entity, and steps 0, 3 and 5 write halfword triples through the local CopyPaletteEntries.
 * Step 1 waits on a position sum below 488, step 2 sets the +8 word and snaps +2 at a limit, step
 * 4 waits on a global word, and step 6 destroys the entity past a limit. Step 255 prints +86 and
 * changes it from two bits of a global halfword.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public unsafe static partial class SoTN_bo0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026", Justification = "Generated functions never enable trimming with this mod")]
        public static void func_801BAB18(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 40-byte frame holding RA, S0 and S1. In step 1, S1 keeps the address
            // 0x80070000+12430 across the calls.
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = (uint)(c.A0);
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S1);
            c.V1 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = (uint)(3);
            // Step 3 copies one of two 24-byte source blocks, chosen by the parameter, then
            // advances to step 4.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                c.T0 = (uint)(221);
                // A nonzero parameter uses start index 221 and source 0x80180000+5052; zero uses
                // index 192 and source +5004. The blocks at +4980, +5004, +5028 and +5052 are
                // adjacent 24-byte runs. Steps 0 and 5 use +4980 and +5028, and this step uses
                // +5004 and +5052.
                if (c.V0 != 0)
                {
                    c.A1 = (uint)(0x80180000);
                    c.A1 = (uint)(c.A1 + 5052);
                }
                else
                {
                    c.T0 = (uint)(192);
                    c.A1 = (uint)(0x80180000);
                    c.A1 = (uint)(c.A1 + 5004);
                }
                c.A3 = 0;
                CopyPaletteEntries(c, a, m);
                c.V0 = (uint)(a.ReadU16(c.S0 + 44));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < (int)4) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(1);
                    if (c.V1 == c.V0)
                    {
                        // S1 keeps the address of the halfword at 0x80070000+12430 so that it can
                        // be read again after the dispatched call below.
                        c.S1 = (uint)(0x80070000);
                        c.S1 = (uint)(c.S1 + 12430);
                        c.V0 = (uint)(0x80070000);
                        c.V0 = (uint)((int)(short)(a.ReadU16(c.V0 + 13274)));
                        c.V1 = (uint)((int)(short)(a.ReadU16(c.S1)));
                        // Step 1 advances only when the signed halfwords at 0x80070000+13274 and
                        // +12430 sum below 488; otherwise it repeats on the next call. The +13274
                        // halfword is the one func_801BB014 compares with an entity's +2 field.
                        c.A1 = (uint)(c.V0 + c.V1);
                        c.V0 = (uint)(((int)c.A1 < (int)488) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                            c.A0 = (uint)(73);
                            // A nonzero parameter calls guest code at 0x801BE7C8 through the
                            // dispatcher with A0 = 73, A1 = the entity and A2 = entity+188. It
                            // then clears +236 and stores -24 minus the re-read +12430 halfword
                            // into +190; with 100 there, +190 gets 65412 (-124 as a signed
                            // halfword).
                            if (c.V0 != 0)
                            {
                                c.A1 = (uint)(c.S0);
                                c.A2 = (uint)(c.S0 + 188);
                                c.RA = 2149297320u;
                                Dispatcher.Call(c, m, 0x801BE7C8);
                                c.V1 = (uint)(a.ReadU16(c.S1));
                                c.V0 = 0xFFFFFFE8;
                                a.WriteU16(c.S0 + 236, (ushort)0);
                                c.V0 -= c.V1;
                                a.WriteU16(c.S0 + 190, (ushort)c.V0);
                            }
                            // Both parameter cases then call func_801C55AC with 1544 and move to
                            // step 2.
                            c.A0 = (uint)(1544);
                            c.RA = 2149297348u;
                            func_801C55AC(c, m);
                            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
                            c.V0 = (uint)(c.V0 + 1);
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(a.ReadU16(c.S0 + 46));
                            c.A0 = (uint)(c.S0);
                            // Only on the first call of step 2, the word at +8 gets 0xFFFF8000
                            // (-32768) for a nonzero parameter or 32768 otherwise. The sub-step
                            // then becomes 1, so this block runs once.
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                                if (c.V0 != 0)
                                    c.V0 = 0xFFFF8000;
                                else
                                    c.V0 = (uint)(32768);
                                a.WriteU32(c.S0 + 8, c.V0);
                                c.V0 = (uint)(a.ReadU16(c.S0 + 46));
                                c.V0 = (uint)(c.V0 + 1);
                                a.WriteU16(c.S0 + 46, (ushort)c.V0);
                                c.A0 = (uint)(c.S0);
                            }
                            // BO0_GetPlayerCollisionWith receives the entity in A0, set on both
                            // paths above, with A1 = 24, A2 = 32 and A3 = 5. Its result is not
                            // read here.
                            c.A1 = (uint)(24);
                            c.A2 = (uint)(32);
                            c.A3 = (uint)(5);
                            c.RA = 2149297432u;
                            BO0_GetPlayerCollisionWith(c, m);
                            c.RA = 2149297440u;
                            func_801BF8A8(c, m);
                            c.V0 = (uint)(0x80040000);
                            c.V0 = (uint)(a.ReadU32(c.V0 - 13928));
                            c.V0 = (uint)(c.V0 & 15);
                            // The func_801C55AC(1544) call repeats only when the low four bits of
                            // the word at 0x80040000-13928 are zero, for example for 0, 16 or 32
                            // but not 17.
                            if (c.V0 == 0)
                            {
                                c.A0 = (uint)(1544);
                                c.RA = 2149297472u;
                                func_801C55AC(c, m);
                            }
                            // The limit uses the signed entity +2 plus the signed +12430 halfword.
                            // With a nonzero parameter, a sum below 488 sets +2 to 488 minus the
                            // +12430 value. With zero, a sum of 25 or more sets +2 to 24 minus it:
                            // 100 at +12430 and +2 = -70 give 30, so +2 becomes -76. Either snap
                            // advances to step 3.
                            c.V0 = (uint)((int)(short)(a.ReadU16(c.S0 + 2)));
                            c.V1 = (uint)(0x80070000);
                            c.V1 = (uint)((int)(short)(a.ReadU16(c.V1 + 12430)));
                            c.A1 = (uint)(c.V0 + c.V1);
                            c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                            c.A0 = (uint)(c.V1);
                            bool clampPosition;
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(((int)c.A1 < (int)488) ? 1 : 0);
                                clampPosition = c.V0 != 0;
                                c.V0 = (uint)(488);
                            }
                            else
                            {
                                c.V0 = (uint)(((int)c.A1 < (int)25) ? 1 : 0);
                                clampPosition = c.V0 == 0;
                                c.V0 = (uint)(24);
                            }
                            if (clampPosition)
                            {
                                c.V1 = (uint)(a.ReadU16(c.S0 + 44));
                                c.V0 = (uint)(c.V0 - c.A0);
                                a.WriteU16(c.S0 + 2, (ushort)c.V0);
                                c.V1 = (uint)(c.V1 + 1);
                                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                            }
                        }
                        else if (c.V1 == 0)
                        {
                            // If the word at 0x80180000+4496 is already nonzero, step 0 destroys
                            // the entity without initializing it. Step 4 waits for this same word
                            // to become nonzero.
                            c.V0 = (uint)(0x80180000);
                            c.V0 = (uint)(a.ReadU32(c.V0 + 4496));
                            if (c.V0 != 0)
                            {
                                c.A0 = (uint)(c.S0);
                                c.RA = 2149298000u;
                                DestroyEntity_bo0(c, m);
                            }
                            else
                            {
                                c.A0 = (uint)(0x80180000);
                                c.A0 = (uint)(c.A0 + 1848);
                                c.RA = 2149297076u;
                                // Initializes from the descriptor at 0x80180000+1848 and writes
                                // 105 into +36 for both parameter values.
                                BO0_InitializeEntity(c, m);
                                c.V1 = (uint)(a.ReadU16(c.S0 + 48));
                                c.V0 = (uint)(105);
                                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                                if (c.V1 == 0)
                                {
                                    c.T0 = (uint)(192);
                                    c.A1 = (uint)(0x80180000);
                                    c.A1 = (uint)(c.A1 + 4980);
                                }
                                else
                                {
                                    // A nonzero parameter places +2 at 536 minus the +12430
                                    // halfword, so the sum tested in step 6 starts at 536, one
                                    // below its 537 limit.
                                    c.V0 = (uint)(536);
                                    c.V1 = (uint)(0x80070000);
                                    c.V1 = (uint)(a.ReadU16(c.V1 + 12430));
                                    c.A0 = (uint)(a.ReadU16(c.S0 + 48));
                                    c.V0 -= c.V1;
                                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                                    if (c.A0 != 0)
                                    {
                                        c.A1 = (uint)(0x80180000);
                                        c.A1 = (uint)(c.A1 + 5028);
                                        c.T0 = (uint)(221);
                                    }
                                    else
                                    {
                                        c.T0 = (uint)(192);
                                        c.A1 = (uint)(0x80180000);
                                        c.A1 = (uint)(c.A1 + 4980);
                                    }
                                }
                                c.A3 = 0;
                                CopyPaletteEntries(c, a, m);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = (uint)(5);
                    // Step 5 repeats the copy from +4980 or +5028. It then stores the +8 word with
                    // the opposite sign to step 2 (32768 for a nonzero parameter) and advances to
                    // step 6.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                        c.T0 = (uint)(221);
                        if (c.V0 != 0)
                        {
                            c.A1 = (uint)(0x80180000);
                            c.A1 = (uint)(c.A1 + 5028);
                        }
                        else
                        {
                            c.T0 = (uint)(192);
                            c.A1 = (uint)(0x80180000);
                            c.A1 = (uint)(c.A1 + 4980);
                        }
                        c.A3 = 0;
                        CopyPaletteEntries(c, a, m);
                        c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                        if (c.V0 != 0)
                            c.V0 = (uint)(32768);
                        else
                            c.V0 = 0xFFFF8000;
                        a.WriteU32(c.S0 + 8, c.V0);
                        c.V0 = (uint)(a.ReadU16(c.S0 + 44));
                        c.V0 = (uint)(c.V0 + 1);
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    else
                    {
                        // Step 4 advances only once the word at 0x80180000+4496 is nonzero.
                        c.V0 = (uint)(((int)c.V1 < (int)5) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(0x80180000);
                            c.V0 = (uint)(a.ReadU32(c.V0 + 4496));
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(a.ReadU16(c.S0 + 44));
                                c.V0 = (uint)(c.V0 + 1);
                                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            }
                        }
                        else
                        {
                            c.V0 = (uint)(6);
                            // Step 6 calls func_801BF8A8 and destroys the entity once the +2 plus
                            // +12430 sum leaves its range: 537 or more for a nonzero parameter,
                            // below -24 for zero.
                            if (c.V1 == c.V0)
                            {
                                c.V0 = (uint)(255);
                                c.RA = 2149297932u;
                                func_801BF8A8(c, m);
                                c.V0 = (uint)((int)(short)(a.ReadU16(c.S0 + 2)));
                                c.V1 = (uint)(0x80070000);
                                c.V1 = (uint)((int)(short)(a.ReadU16(c.V1 + 12430)));
                                c.A0 = (uint)(a.ReadU16(c.S0 + 48));
                                c.A1 = (uint)(c.V0 + c.V1);
                                bool offscreen;
                                if (c.A0 != 0)
                                {
                                    c.V0 = (uint)(((int)c.A1 < (int)537) ? 1 : 0);
                                    offscreen = c.V0 == 0;
                                }
                                else
                                {
                                    c.V0 = (uint)(((int)c.A1 < (int)-24) ? 1 : 0);
                                    offscreen = c.V0 != 0;
                                }
                                if (offscreen)
                                {
                                    c.A0 = (uint)(c.S0);
                                    c.RA = 2149298000u;
                                    DestroyEntity_bo0(c, m);
                                }
                            }
                            else
                            {
                                c.V0 = (uint)(255);
                                if (c.V1 == c.V0)
                                {
                                    // Step 255 passes the guest address 0x801B0000-27016 in A0 and
                                    // the signed halfword at +86 in A1 to SoTN_main.FntPrint.
                                    c.A1 = (uint)((int)(short)(a.ReadU16(c.S0 + 86)));
                                    c.A0 = (uint)(0x801B0000);
                                    c.A0 = (uint)(c.A0 - 27016);
                                    c.RA = 2149298028u;
                                    SoTN_main.FntPrint(c, m);
                                    c.V0 = (uint)(0x80090000);
                                    c.V0 = (uint)(a.ReadU16(c.V0 + 29848));
                                    c.V0 = (uint)(c.V0 & 128);
                                    // Step 255 reuses +48 as a latch, overwriting the value the
                                    // other steps read as the parameter. Bit 128 of the halfword
                                    // at 0x80090000+29848 held for three calls raises +86 by 1 and
                                    // sets +48 to 1 on the first call. The next two calls see +48
                                    // nonzero and change nothing, and clearing the bit writes 0
                                    // back to +48.
                                    bool held = false;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                                        held = c.V0 != 0;
                                        if (!held)
                                        {
                                            c.V0 = (uint)(a.ReadU16(c.S0 + 86));
                                            c.V1 = (uint)(a.ReadU16(c.S0 + 48));
                                            c.V0 = (uint)(c.V0 + 1);
                                            c.V1 = (uint)(c.V1 | 1);
                                            a.WriteU16(c.S0 + 86, (ushort)c.V0);
                                            a.WriteU16(c.S0 + 48, (ushort)c.V1);
                                        }
                                    }
                                    else
                                    {
                                        a.WriteU16(c.S0 + 48, (ushort)0);
                                    }
                                    // While bit 128 stays set after its counted call, the bit-32
                                    // block is skipped, so +46 is neither changed nor cleared on
                                    // those calls. Otherwise bit 32 lowers +86 by one, using +46
                                    // as a latch in the same way.
                                    if (!held)
                                    {
                                        c.V0 = (uint)(0x80090000);
                                        c.V0 = (uint)(a.ReadU16(c.V0 + 29848));
                                        c.V0 = (uint)(c.V0 & 32);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)(a.ReadU16(c.S0 + 46));
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (uint)(a.ReadU16(c.S0 + 86));
                                                c.V1 = (uint)(a.ReadU16(c.S0 + 46));
                                                c.V0 = (uint)(c.V0 - 1);
                                                c.V1 = (uint)(c.V1 | 1);
                                                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                                                a.WriteU16(c.S0 + 46, (ushort)c.V1);
                                            }
                                        }
                                        else
                                        {
                                            a.WriteU16(c.S0 + 46, (ushort)0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 40);

            // Copies four 6-byte records from A1, storing each as three consecutive halfwords at
            // base + T0*2, with the base word read from 0x80070000+12420. T0 steps by 32 per
            // record, so T0 = 192 stores at base+384, +448, +512 and +576. A3 counts records and
            // must be 0 on entry. The base is re-read before every store, and Interrupts.Poll runs
            // once per record.
            static void CopyPaletteEntries(CpuContext c, PSMemory a, IMemory m)
            {
                // A2 starts 4 bytes past A1, so A2-2 and A2 address the second and third halfwords
                // of the current record; both pointers advance by 6 per record.
                c.A2 = (uint)(c.A1 + 4);
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(c.T0 << 1);
                    c.T0 = (uint)(c.T0 + 32);
                    c.A3 = (uint)(c.A3 + 1);
                    c.V0 = (uint)(0x80070000);
                    c.V0 = (uint)(a.ReadU32(c.V0 + 12420));
                    c.V1 = (uint)(a.ReadU16(c.A1));
                    c.A1 = (uint)(c.A1 + 6);
                    c.V0 = (uint)(c.A0 + c.V0);
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = (uint)(0x80070000);
                    c.V0 = (uint)(a.ReadU32(c.V0 + 12420));
                    c.V1 = (uint)(a.ReadU16(c.A2 - 2));
                    c.V0 = (uint)(c.A0 + c.V0);
                    a.WriteU16(c.V0 + 2, (ushort)c.V1);
                    c.V0 = (uint)(0x80070000);
                    c.V0 = (uint)(a.ReadU32(c.V0 + 12420));
                    c.V1 = (uint)(a.ReadU16(c.A2));
                    c.A2 = (uint)(c.A2 + 6);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.V0 = (uint)(((int)c.A3 < (int)4) ? 1 : 0);
                    a.WriteU16(c.A0 + 4, (ushort)c.V1);
                } while (c.V0 != 0);
            }
        }

    }
}
