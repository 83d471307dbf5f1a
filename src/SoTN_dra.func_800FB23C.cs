using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
        /// <summary>
        /// Handles one frame of the equipment item list. A0 points at the cursor index and A1 is a
        /// byte table read through the word list at 0x801375D8. A2 holds per-item counts and A3 is
        /// the slot being edited. The word at 0x801375CC is the mode, and only mode 0 touches the
        /// paired slot at 0x80097C00. Returns 2 after a change or a cursor move, 1 when
        /// func_800FACB8 is nonzero, else 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FB23C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x48u;
            a.WriteU32(c.SP + 0x34u, c.S5);
            c.S5 = c.A0;
            c.A0 = 0x80130000u;
            c.A0 = a.ReadU32(c.A0 + 0x75CCu);
            a.WriteU32(c.SP + 0x20u, c.S0);
            c.S0 = c.A1;
            a.WriteU32(c.SP + 0x30u, c.S4);
            c.S4 = c.A2;
            a.WriteU32(c.SP + 0x2Cu, c.S3);
            c.S3 = c.A3;
            a.WriteU32(c.SP + 0x44u, c.RA);
            a.WriteU32(c.SP + 0x40u, c.FP);
            a.WriteU32(c.SP + 0x3Cu, c.S7);
            a.WriteU32(c.SP + 0x38u, c.S6);
            a.WriteU32(c.SP + 0x28u, c.S2);
            a.WriteU32(c.SP + 0x24u, c.S1);
            c.RA = 0x800FB284u;
            func_800FD6C4(c, m);

            c.A0 = c.S5;
            // The func_800FD6C4 result is kept at SP+0x18 because the down-indicator test reads it
            // again. Its low byte goes to the cursor handler. The cursor before input is saved at
            // SP+0x10 so movement can be detected on return.
            a.WriteU32(c.SP + 0x18u, c.V0);
            c.A1 = a.ReadU8(c.SP + 0x18u);
            c.T0 = a.ReadU32(c.S5);
            c.A2 = 2u;
            a.WriteU32(c.SP + 0x10u, c.T0);
            c.RA = 0x800FB2A0u;
            MenuHandleCursorInput(c, m);

            c.V0 = a.ReadU32(c.S5);
            c.V1 = 0x80130000u;
            c.V1 = a.ReadU32(c.V1 + 0x75D8u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.V0);
            c.S0 = c.S0 + c.V0;
            c.S2 = a.ReadU8(c.S0);
            // S7 keeps the slot's real content. The slot is then overwritten with the hovered
            // item, or 0 if none is held, so the first func_800F53A4 call sees the preview.
            c.S7 = a.ReadU16(c.S3);
            c.V1 = c.S2 & 0xFFFFu;
            c.V0 = c.S4 + c.V1;
            c.V0 = a.ReadU8(c.V0);

            if (c.V0 == 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                a.WriteU32(c.S3, c.V1);
                goto SlotStored;
            }
            a.WriteU32(c.S3, 0);
            SlotStored:
            c.V0 = 0x80130000u;
            c.V0 = a.ReadU32(c.V0 + 0x75CCu);

            if (c.V0 != 0)
            {
                c.A2 = 1u;
            }
            else
            {
                // The paired slot is 1 minus the word at 0x801375D0. A value of 0 picks 0x80097C04
                // and 1 picks 0x80097C00. FP saves its content so the preview can be undone.
                c.A2 = 1u;
                c.A3 = 0x80090000u;
                c.A3 = c.A3 + 0x7C00u;
                c.V0 = 0x80130000u;
                c.V0 = a.ReadU32(c.V0 + 0x75D0u);
                c.A0 = c.S2 & 0xFFFFu;
                c.V0 = c.A2 - c.V0;
                c.V0 = c.V0 << 2;
                c.A1 = c.V0 + c.A3;
                c.V0 = c.S4 + c.A0;
                c.V0 = a.ReadU8(c.V0);
                c.FP = a.ReadU16(c.A1);

                if (c.V0 == 0)
                {
                    c.V0 = c.S7 & 0xFFFFu;
                }
                else
                {
                    // A category-5 old item clears the paired slot, and a category-5 hovered item
                    // is copied into it for the preview.
                    c.V0 = c.S7 & 0xFFFFu;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.At = 0x800A0000u;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU8(c.At + 0x4B12u);
                    c.V1 = 5u;

                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 << 1;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        a.WriteU32(c.A1, 0);
                    }
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.At = 0x800A0000u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU8(c.At + 0x4B12u);

                    if (c.V0 != c.V1)
                    {
                        goto EquipChecked;
                    }
                    c.V0 = 0x80130000u;
                    c.V0 = a.ReadU32(c.V0 + 0x75D0u);
                    c.V0 = c.A2 - c.V0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A3;
                    a.WriteU32(c.V0, c.A0);
                    goto EquipChecked;
                }
                // With nothing held under the cursor, only the old item's category-5 copy is
                // cleared.
                c.V1 = c.S7 & 0xFFFFu;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V1 = a.ReadU8(c.At + 0x4B12u);
                c.V0 = 5u;

                if (c.V1 == c.V0)
                {
                    a.WriteU32(c.A1, 0);
                }
            }
            EquipChecked:
            c.S6 = 0;
            c.RA = 0x800FB3E8u;
            func_800F53A4(c, m);

            // Item 25 is blocked in mode 2 while it is held and one of these holds: the halfword
            // at 0x80073404 is 12 or 25, the word at 0x80072F2C & 0x17 is nonzero, or the halfword
            // at 0x80072F80 is nonzero. With 12 the OR includes 1, so the test always passes.
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x2F2Cu);
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU16(c.A0 + 0x3404u);
            c.A1 = 0x80070000u;
            c.A1 = a.ReadU16(c.A1 + 0x2F80u);
            c.V1 = c.V1 & 23u;
            c.V0 = c.A0 ^ 25u;
            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
            c.V1 = c.V1 | c.V0;
            c.V0 = 12u;

            if (c.A0 != c.V0)
            {
                c.V0 = c.V1 | c.A1;
            }
            else
            {
                c.V0 = c.V1 | c.A1;
                c.V0 = c.A1 | 1u;
                c.V0 = c.V1 | c.V0;

                if (c.V0 == 0)
                {
                    goto CheckRange;
                }
                c.V1 = c.S2 & 0xFFFFu;
                goto CheckItem;
            }

            if (c.V0 == 0)
            {
                goto CheckRange;
            }
            c.V1 = c.S2 & 0xFFFFu;
            CheckItem:
            c.V0 = 25u;

            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                c.V1 = 0x80130000u;
                c.V1 = a.ReadU32(c.V1 + 0x75CCu);

                if (c.V1 == c.V0)
                {
                    c.V0 = a.ReadU8(c.S4 + 0x19u);

                    if (c.V0 != 0)
                    {
                        c.S6 = 1u;
                    }
                }
            }
            CheckRange:
            c.V0 = 0x80130000u;
            c.V0 = a.ReadU32(c.V0 + 0x75CCu);

            if (c.V0 != 0)
            {
                c.V1 = 0;
            }
            else
            {
                // In mode 0, held ids 146 and 147 are blocked as well. The unsigned subtract wraps
                // any id below 146 far past 2.
                c.V1 = 0;
                c.V0 = c.S2 + c.S4;
                c.V0 = a.ReadU8(c.V0);

                if (c.V0 == 0)
                {
                    c.V0 = c.S2 - 146u;
                }
                else
                {
                    c.V0 = c.S2 - 146u;
                    c.V1 = (uint)(c.V0 < 2u ? 1 : 0);
                }
            }
            c.S6 = c.S6 | c.V1;
            // The word at 0x80137948 ends as 1, and func_800F7244 runs, only when the hovered item
            // is not blocked.
            c.At = 0x80130000u;
            a.WriteU32(c.At + 0x7948u, 0);

            if (c.S6 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.At = 0x80130000u;
                a.WriteU32(c.At + 0x7948u, c.V0);
                c.RA = 0x800FB4C4u;
                func_800F7244(c, m);
            }
            // Restores the real slot, and in mode 0 the paired slot, before the second
            // func_800F53A4 call, so nothing from the preview persists.
            a.WriteU32(c.S3, c.S7);
            c.V0 = 0x80130000u;
            c.V0 = a.ReadU32(c.V0 + 0x75CCu);

            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = 0x80130000u;
                c.V1 = a.ReadU32(c.V1 + 0x75D0u);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80090000u;
                c.At = c.At + c.V0;
                a.WriteU32(c.At + 0x7C00u, c.FP);
            }
            c.RA = 0x800FB504u;
            func_800F53A4(c, m);

            // Bit 0x80 of the halfword at 0x80097494 starts a swap by storing the cursor at
            // 0x80137610 and setting the pending word at 0x8013760C to 1. While a swap is pending,
            // bit 0x80 or 0x40 completes it through func_800FB160. Each step needs func_800FB1EC
            // to return 0 for the hovered id, otherwise sound 1670 plays.
            c.V1 = 0x80090000u;
            c.V1 = a.ReadU16(c.V1 + 0x7494u);
            c.V0 = c.V1 & 128u;

            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 64u;
            }
            else
            {
                c.V0 = c.V1 & 64u;
                c.V0 = 0x80130000u;
                c.V0 = a.ReadU32(c.V0 + 0x760Cu);

                if (c.V0 == 0)
                {
                    c.A0 = c.S2;
                    c.RA = 0x800FB538u;
                    func_800FB1EC(c, m);

                    if (c.V0 != 0)
                    {
                        goto RejectSound;
                    }
                    c.V0 = 0x80130000u;
                    c.V0 = a.ReadU32(c.V0 + 0x760Cu);
                    c.V1 = a.ReadU32(c.S5);
                    c.V0 = c.V0 + 1u;
                    c.At = 0x80130000u;
                    a.WriteU32(c.At + 0x7610u, c.V1);
                    c.At = 0x80130000u;
                    a.WriteU32(c.At + 0x760Cu, c.V0);
                    c.A0 = 1587u;
                    c.RA = 0x800FB568u;
                    PlaySfx(c, m);

                    c.A1 = c.S6;
                    goto RefreshMenu;
                }
                c.A0 = c.S2;
                c.RA = 0x800FB578u;
                func_800FB1EC(c, m);

                if (c.V0 != 0)
                {
                    goto RejectSound;
                }
                goto SwapPending;
            }

            if (c.V0 == 0)
            {
                c.A1 = c.S6;
                goto RefreshMenu;
            }
            c.A1 = c.S6;
            c.V0 = 0x80130000u;
            c.V0 = a.ReadU32(c.V0 + 0x760Cu);

            if (c.V0 == 0)
            {
                goto NoPending;
            }
            c.A0 = c.S2;
            c.RA = 0x800FB5ACu;
            func_800FB1EC(c, m);

            if (c.V0 != 0)
            {
                goto RejectSound;
            }
            // A completed swap clears the pending word and returns 2 through S0.
            SwapPending:
            c.A0 = 0x80130000u;
            c.A0 = a.ReadU32(c.A0 + 0x7610u);
            c.A1 = a.ReadU32(c.S5);
            c.A2 = 0x80130000u;
            c.A2 = a.ReadU32(c.A2 + 0x75CCu);
            c.S0 = 2u;
            c.RA = 0x800FB5D0u;
            func_800FB160(c, m);
            c.At = 0x80130000u;
            a.WriteU32(c.At + 0x760Cu, 0);
            c.A0 = 1587u;
            c.RA = 0x800FB5E0u;
            PlaySfx(c, m);

            c.A1 = c.S6;
            goto RefreshMenu;
            // Bit 0x40 with nothing pending equips the hovered item unless it is blocked.
            NoPending:
            if (c.S6 == 0)
            {
                goto ConfirmSelect;
            }
            RejectSound:
            c.A0 = 1670u;
            c.RA = 0x800FB5F8u;
            PlaySfx(c, m);

            c.A1 = c.S6;
            goto RefreshMenu;
            ConfirmSelect:
            c.A0 = 1587u;
            c.RA = 0x800FB608u;
            PlaySfx(c, m);

            // A held item is written to the slot, and its count is decremented unless
            // func_800FB1EC returns nonzero. Otherwise mode 0 empties the slot, and other modes
            // load the word at 0x800A2DEC indexed by the word at 0x801375D4.
            c.S1 = c.S2 & 0xFFFFu;
            c.S0 = c.S4 + c.S1;
            c.V0 = a.ReadU8(c.S0);

            if (c.V0 != 0)
            {
                c.S4 = 1u;
                a.WriteU32(c.S3, c.S1);
                c.A0 = c.S1;
                c.RA = 0x800FB630u;
                func_800FB1EC(c, m);

                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.S0, (byte)c.V0);
                }
                c.V0 = 0x80130000u;
                c.V0 = a.ReadU32(c.V0 + 0x75CCu);

                if (c.V0 != 0)
                {
                    c.S0 = c.S7 & 0xFFFFu;
                    goto AddPrevious;
                }
                c.S0 = c.S7 & 0xFFFFu;
                c.V0 = 126u;

                // Equipping id 126 in mode 0 while both bits 0x30000 of the word at 0x80097978 are
                // set writes 1 to its third byte, 0x8009797A. That keeps bit 16 and clears bit 17.
                // It also zeroes the word at 0x8006CBC4.
                if (c.S1 != c.V0)
                {
                    c.V1 = 0x30000u;
                    goto AddPrevious;
                }
                c.V1 = 0x30000u;
                c.V0 = 0x80090000u;
                c.V0 = a.ReadU32(c.V0 + 0x7978u);
                c.V0 = c.V0 & c.V1;

                if (c.V0 != c.V1)
                {
                    c.V0 = 1u;
                    goto AddPrevious;
                }
                c.V0 = 1u;
                c.At = 0x80090000u;
                a.WriteU8(c.At + 0x797Au, (byte)c.V0);
                c.At = 0x80070000u;
                a.WriteU32(c.At - 0x343Cu, 0);
            }
            else
            {
                c.V0 = 0x80130000u;
                c.V0 = a.ReadU32(c.V0 + 0x75CCu);

                if (c.V0 != 0)
                {
                    c.S4 = 0;
                }
                else
                {
                    c.S4 = 0;
                    c.V0 = a.ReadU32(c.S3);

                    // An empty slot with no held item has nothing to give back, so AddToInventory
                    // is skipped, but 2 is still returned.
                    if (c.V0 == 0)
                    {
                        c.S0 = 2u;
                        goto LoadSelection;
                    }
                    c.S0 = 2u;
                    a.WriteU32(c.S3, 0);
                    goto UseCurrentItem;
                }
                c.V0 = 0x80130000u;
                c.V0 = a.ReadU32(c.V0 + 0x75D4u);
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 0x2DECu);
                a.WriteU32(c.S3, c.V0);
            }
            UseCurrentItem:
            c.S0 = c.S7 & 0xFFFFu;
            AddPrevious:
            c.A1 = 0x80130000u;
            c.A1 = a.ReadU32(c.A1 + 0x75CCu);
            c.A0 = c.S0;
            c.RA = 0x800FB6FCu;
            AddToInventory(c, m);

            c.V0 = 0x80130000u;
            c.V0 = a.ReadU32(c.V0 + 0x75CCu);

            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 1;
            }
            else
            {
                // In mode 0 the old item's category-5 copy in the paired slot is cleared. A newly
                // equipped category-5 item is then copied there, after the paired slot's own item
                // is returned, unless that item is also category 5.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At + 0x4B12u);
                c.A0 = 5u;

                if (c.V0 != c.A0)
                {
                    c.S0 = c.S2 & 0xFFFFu;
                }
                else
                {
                    c.S0 = c.S2 & 0xFFFFu;
                    c.V1 = 0x80130000u;
                    c.V1 = a.ReadU32(c.V1 + 0x75D0u);
                    c.V0 = 1u;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80090000u;
                    c.At = c.At + c.V0;
                    a.WriteU32(c.At + 0x7C00u, 0);
                }
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V1 = a.ReadU8(c.At + 0x4B12u);

                if (c.V1 == c.A0)
                {
                    if (c.S4 == 0)
                    {
                        c.A0 = c.FP & 0xFFFFu;
                    }
                    else
                    {
                        c.A0 = c.FP & 0xFFFFu;
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.At = 0x800A0000u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU8(c.At + 0x4B12u);

                        if (c.V0 != c.V1)
                        {
                            c.A1 = 0x80130000u;
                            c.A1 = a.ReadU32(c.A1 + 0x75CCu);
                            c.RA = 0x800FB7C8u;
                            AddToInventory(c, m);
                        }
                        c.V1 = 0x80130000u;
                        c.V1 = a.ReadU32(c.V1 + 0x75D0u);
                        c.V0 = 1u;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80090000u;
                        c.At = c.At + c.V0;
                        a.WriteU32(c.At + 0x7C00u, c.S0);
                    }
                }
            }
            c.S0 = 2u;
            LoadSelection:
            c.A1 = c.S6;
            RefreshMenu:
            c.A0 = a.ReadU32(c.S5);
            c.A2 = 1u;
            c.RA = 0x800FB7FCu;
            func_800FA3C4(c, m);

            // 0x2AAAAAAB, with the high word shifted right once and the sign bit subtracted,
            // divides by 12 and rounds toward zero. The signed halfword at 0x80137688 is negated
            // first, so -24 gives 2. Any nonzero quotient means rows lie above the view.
            c.V0 = 0x2AAA0000u;
            c.V1 = 0x80130000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x7688u);
            c.V0 = c.V0 | 0xAAABu;
            c.V1 = 0u - c.V1;
            long b = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);

            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;

            if (c.V0 == 0)
            {
                c.A0 = 0x2AAA0000u;
            }
            else
            {
                c.A0 = 0x2AAA0000u;
                c.V0 = 0x80090000u;
                c.V0 = a.ReadU16(c.V0 + 0x7496u);
                c.V0 = c.V0 & 4u;

                // Bit 4 of the halfword at 0x80097496 forces the up word to 5. Otherwise a zero
                // word becomes 1 and any other value is left unchanged.
                if (c.V0 == 0)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    c.At = 0x80130000u;
                    a.WriteU32(c.At + 0x7844u, c.V0);
                    goto CheckDown;
                }
                c.V1 = 0x80130000u;
                c.V1 = c.V1 + 0x7844u;
                c.V0 = a.ReadU32(c.V1);

                if (c.V0 != 0)
                {
                    c.A0 = 0x2AAA0000u;
                    goto CheckDown;
                }
                c.A0 = 0x2AAA0000u;
                c.V0 = 1u;
                a.WriteU32(c.V1, c.V0);
                goto CheckDown;
            }
            // With nothing above, the up word is cleared.
            c.At = 0x80130000u;
            a.WriteU32(c.At + 0x7844u, 0);
            CheckDown:
            c.V1 = 0x80130000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x7688u);
            c.V0 = 0x80130000u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x767Cu);
            c.A0 = c.A0 | 0xAAABu;
            c.V0 = c.V0 - c.V1;
            long e = (long)(int)c.V0 * (long)(int)c.A0;
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            c.T0 = a.ReadU32(c.SP + 0x18u);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.T0 + 1u;
            c.A0 = c.V0 >> 31;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);

            if (c.V1 != 0)
            {
                c.V0 = 0x80090000u;
                c.V0 = a.ReadU16(c.V0 + 0x7496u);
                c.V0 = c.V0 & 8u;

                if (c.V0 == 0)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    c.At = 0x80130000u;
                    a.WriteU32(c.At + 0x7848u, c.V0);
                    goto HandleCancel;
                }
                c.V1 = 0x80130000u;
                c.V1 = c.V1 + 0x7848u;
                c.V0 = a.ReadU32(c.V1);

                if (c.V0 != 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    a.WriteU32(c.V1, c.V0);
                }
            }
            else
            {
                c.At = 0x80130000u;
                a.WriteU32(c.At + 0x7848u, 0);
            }
            HandleCancel:
            c.RA = 0x800FB924u;
            func_800FACB8(c, m);

            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 0x80090000u;
                c.V0 = a.ReadU16(c.V0 + 0x7494u);
                c.V0 = c.V0 & 16u;

                // With a swap pending, bit 0x10 only cancels it. With none pending it calls
                // func_800FAE98 and returns 0.
                if (c.V0 != 0)
                {
                    c.V0 = 0x80130000u;
                    c.V0 = a.ReadU32(c.V0 + 0x760Cu);

                    if (c.V0 == 0)
                    {
                        c.RA = 0x800FB960u;
                        func_800FAE98(c, m);
                        c.V0 = 0;
                        goto Epilogue;
                    }
                    c.At = 0x80130000u;
                    a.WriteU32(c.At + 0x760Cu, 0);
                }
                c.V1 = a.ReadU32(c.S5);
                c.T0 = a.ReadU32(c.SP + 0x10u);

                // A moved cursor returns 2 even when nothing was chosen.
                if (c.T0 != c.V1)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    c.V0 = c.S0;
                }
            }
            Epilogue:
            c.RA = a.ReadU32(c.SP + 0x44u);
            c.FP = a.ReadU32(c.SP + 0x40u);
            c.S7 = a.ReadU32(c.SP + 0x3Cu);
            c.S6 = a.ReadU32(c.SP + 0x38u);
            c.S5 = a.ReadU32(c.SP + 0x34u);
            c.S4 = a.ReadU32(c.SP + 0x30u);
            c.S3 = a.ReadU32(c.SP + 0x2Cu);
            c.S2 = a.ReadU32(c.SP + 0x28u);
            c.S1 = a.ReadU32(c.SP + 0x24u);
            c.S0 = a.ReadU32(c.SP + 0x20u);
            c.SP = c.SP + 0x48u;
        }
#endif
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FB9BC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 0x80130000u;
            c.A1 = c.A1 + 0x761Cu;
            c.A2 = 0;
            c.A3 = 2u;
            c.V1 = c.A1 + 0x1Cu;
            c.A0 = 0;

            // Fills sixteen 30-byte records from 0x8013761C using 12-byte source records at
            // 0x800A2E00. V1 runs 0x1C ahead of A1, so V1-0x14 is record+8. The first four source
            // halfwords land at both +0 and +8, and +0x10 to +0x16 are zeroed. Offset +0x18 takes
            // the fifth halfword and byte +0x1C is set to 2.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.At = 0x800A0000u;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU16(c.At + 0x2E00u);
                a.WriteU16(c.V1 - 0x14u, (ushort)c.V0);
                a.WriteU16(c.A1, (ushort)c.V0);
                c.At = 0x800A0000u;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU16(c.At + 0x2E02u);
                a.WriteU16(c.V1 - 0x12u, (ushort)c.V0);
                a.WriteU16(c.V1 - 0x1Au, (ushort)c.V0);
                c.At = 0x800A0000u;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU16(c.At + 0x2E04u);
                c.A2 = c.A2 + 1u;
                a.WriteU16(c.V1 - 0x10u, (ushort)c.V0);
                a.WriteU16(c.V1 - 0x18u, (ushort)c.V0);
                c.At = 0x800A0000u;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU16(c.At + 0x2E06u);
                c.A1 = c.A1 + 0x1Eu;
                a.WriteU16(c.V1 - 8u, (ushort)0);
                a.WriteU16(c.V1 - 0xCu, (ushort)0);
                a.WriteU16(c.V1 - 6u, (ushort)0);
                a.WriteU16(c.V1 - 0xAu, (ushort)0);
                a.WriteU16(c.V1 - 0xEu, (ushort)c.V0);
                a.WriteU16(c.V1 - 0x16u, (ushort)c.V0);
                c.At = 0x800A0000u;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU16(c.At + 0x2E08u);
                c.A0 = c.A0 + 0xCu;
                a.WriteU8(c.V1, (byte)c.A3);
                a.WriteU16(c.V1 - 4u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A2 < 16 ? 1 : 0);

                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 0x1Eu;
            }
            c.V1 = c.V1 + 0x1Eu;
            // 0x92492493 taken as signed, with the operand added to the high word, shifted right 3
            // and the sign subtracted, divides by 14 toward zero. The word at 0x8003C9AC is first
            // halved toward zero and then multiplied by -120. So 14 becomes 7, then -840, then
            // -60, which is stored in both halfwords.
            c.A0 = 0x92490000u;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3654u);
            c.A0 = c.A0 | 0x2493u;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = 0u - c.V1;
            long b = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V0 = c.HI;

            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.V0 - c.V1;
            c.At = 0x80130000u;
            a.WriteU16(c.At + 0x76C8u, (ushort)c.V0);
            c.At = 0x80130000u;
            a.WriteU16(c.At + 0x76C4u, (ushort)c.V0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FBAC4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A2 = 0x80130000u;
            c.A2 = a.ReadU32(c.A2 + 0x7618u);

            // Moves the category at index n (the word at 0x80137618) to the front of the 11-word
            // order at 0x8003CACC by swapping it down one place at a time, so the others keep
            // their order. If n is zero or less the order is left alone. n is reset afterwards.
            if ((int)c.A2 <= 0)
            {
                c.V0 = c.A2 << 2;
            }
            else
            {
                c.V0 = c.A2 << 2;
                c.A0 = 0x80040000u;
                c.A0 = c.A0 - 0x3534u;
                c.V1 = c.A0 - 4u;
                c.A1 = c.V0 + c.V1;
                c.V1 = c.V0 + c.A0;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU32(c.V1);
                    c.V0 = a.ReadU32(c.A1);
                    c.A2 = c.A2 - 1u;
                    a.WriteU32(c.V1, c.V0);
                    a.WriteU32(c.A1, c.A0);
                    c.A1 = c.A1 - 4u;

                    if ((int)c.A2 <= 0)
                    {
                        break;
                    }
                    c.V1 = c.V1 - 4u;
                }
                c.V1 = c.V1 - 4u;
            }
            // Rebuilds the list behind 0x801375D8. It starts with a 0, then for each category in
            // order adds every held, nonzero id whose category matches, taken in the current order
            // of the 169 slot bytes at 0x80097A8D.
            c.A2 = 0;
            c.A1 = 0x80130000u;
            c.A1 = a.ReadU32(c.A1 + 0x75D8u);
            c.T0 = 0x80040000u;
            c.T0 = c.T0 - 0x3534u;
            c.At = 0x80130000u;
            a.WriteU32(c.At + 0x7618u, 0);
            a.WriteU32(c.A1, 0);
            c.A1 = c.A1 + 4u;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.A3 = a.ReadU32(c.T0);
                c.A0 = 0;

                do
                {
                    Interrupts.Poll(c, m);
                    c.At = 0x80090000u;
                    c.At = c.At + c.A0;
                    c.V1 = a.ReadU8(c.At + 0x7A8Du);
                    c.At = 0x80090000u;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU8(c.At + 0x798Au);

                    if (c.V0 == 0)
                    {
                        c.A0 = c.A0 + 1u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 1u;

                        if (c.V1 == 0)
                        {
                            c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
                            continue;
                        }
                        c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
                        // The category byte sits at 0x800A4B12 + id * 0x34, and the shifts compute
                        // (id * 3 * 4 + id) * 4. Id 2 reads 0x800A4B7A.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x800A0000u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU8(c.At + 0x4B12u);

                        if (c.V0 != c.A3)
                        {
                            c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
                            continue;
                        }
                        c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
                        a.WriteU32(c.A1, c.V1);
                        c.A1 = c.A1 + 4u;
                    }
                    c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
                } while (c.V0 != 0);

                c.A2 = c.A2 + 1u;
                c.V0 = (uint)((int)c.A2 < 11 ? 1 : 0);

                if (c.V0 == 0)
                {
                    break;
                }
                c.T0 = c.T0 + 4u;
            }
            c.T0 = c.T0 + 4u;
            c.A0 = 0;

            // Items with a zero count follow all held ones, still in their previous slot order.
            do
            {
                Interrupts.Poll(c, m);
                c.At = 0x80090000u;
                c.At = c.At + c.A0;
                c.V1 = a.ReadU8(c.At + 0x7A8Du);
                c.At = 0x80090000u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At + 0x798Au);

                if (c.V0 != 0)
                {
                    c.A0 = c.A0 + 1u;
                }
                else
                {
                    c.A0 = c.A0 + 1u;
                    a.WriteU32(c.A1, c.V1);
                    c.A1 = c.A1 + 4u;
                }
                c.V0 = (uint)((int)c.A0 < 169 ? 1 : 0);
            } while (c.V0 != 0);

            c.A1 = 0x80130000u;
            c.A1 = a.ReadU32(c.A1 + 0x75D8u);
            c.A2 = 0;

            // Only the low byte of each of the first 169 list words is written back into the slot
            // table.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A1);
                c.At = 0x80090000u;
                c.At = c.At + c.A2;
                a.WriteU8(c.At + 0x7A8Du, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = (uint)((int)c.A2 < 169 ? 1 : 0);

                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 4u;
            }
            c.A1 = c.A1 + 4u;
        }
#if false // Left out of the build (see README): needs MenuHandle, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuHandle(CpuContext c, IMemory m)
        {
            RandoPatch.MenuHandle(c, m);
        }
#endif
    }
}
