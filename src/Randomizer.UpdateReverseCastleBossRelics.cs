using Recompiled;


namespace Recompiled;

public static partial class Randomizer
{
#if false // Left out of the build (see README): a second declaration of WhatIsAtLoc, which Randomizer.cs declares
    /// <summary>
    /// Per-location reward ids, one byte each. Values 0 to 29 are written out as relic ids
    /// unchanged, and larger values are converted with RelicIdToItemNumber first.
    /// </summary>
    private static byte[] WhatIsAtLoc;
#endif

    // these are just changed pointers
    public static void UpdateReverseCastleBossRelics(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Read once per call. The castle values tested below are all distinct, so at most one
        // block writes on any call.
        var castle = m.ReadU8(0x800974A0);
        var wiaal = (ushort)WhatIsAtLoc[35];

        // we patch the adjacent chest after beating the boss
        // to avoid patching too much we only patch with actual relics
        if (castle == 0x3E)
        {
            // Slot 35 is the only one that also skips 255; then neither branch writes and the
            // pickup stays unpatched.
            if (wiaal > 29) // skill o doom
            {
                if (wiaal != 255)
                {
                    wiaal = RelicIdToItemNumber((byte)wiaal);
                    // Items use a relic-style pickup here, so the item number is shifted past the
                    // relic range. For example, item number 5 is written as 5 + RELIC_MAX.
                    wiaal += RELIC_MAX;
                    m.WriteU16(0x8018198C, wiaal);
                }
            }
            else
            {
                m.WriteU16(0x8019465C, 17);
                m.WriteU16(0x801819AA, wiaal);
            }
        }

        // Reloaded because the block above may have overwritten wiaal with a converted value.
        wiaal = WhatIsAtLoc[35];
        if (castle == 0x2A)
        {
            if (wiaal > 29) // skill o doom
            {
                if (wiaal != 255)
                {
                    wiaal = RelicIdToItemNumber((byte)wiaal);
                    // This variant tags items by setting the top bit instead of adding an offset.
                    // For example, item number 5 becomes 0x8005.
                    wiaal |= 0x8000;
                    // Both branches write the same five-word record. They differ only in the third
                    // word (0xA for items, 0xB for relics) and the id in the last word.
                    m.WriteU16(0x801823B0, 0x100);
                    m.WriteU16(0x801823B2, 0xA8);
                    m.WriteU16(0x801823B4, 0xA);
                    m.WriteU16(0x801823B6, 16);
                    m.WriteU16(0x801823B8, wiaal);
                }
            }
            else
            {
                m.WriteU16(0x801823B0, 0x100);
                m.WriteU16(0x801823B2, 0xA8);
                m.WriteU16(0x801823B4, 0xB);
                m.WriteU16(0x801823B6, 16);
                m.WriteU16(0x801823B8, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[23];
        if (castle == 0x3B) // 59
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal += RELIC_MAX;
                m.WriteU16(0x801812A8, wiaal);
                m.WriteU16(0x80192CBC, 0x0000);
            }
            else
            {
                m.WriteU16(0x801812CA, wiaal); // obscuring
            }
        }

        wiaal = WhatIsAtLoc[23];
        if (castle == 0x26)
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal |= 0x8000;
                m.WriteU16(0x80181DCC, wiaal);
                m.WriteU16(0x80181DC8, 0xA); // 2 items
            }
            else
            {
                m.WriteU16(0x80181DCC, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[24];
        if (castle == 0x3A) // 58
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal += RELIC_MAX;
                m.WriteU16(0x801813B4, wiaal);
                m.WriteU16(0x80198970, 0x0000);
            }
            else
            {
                m.WriteU16(0x801813D8, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[24];
        if (castle == 0x21) // 33
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal |= 0x8000;
                m.WriteU16(0x8018233A, wiaal);
                m.WriteU16(0x80182336, 0xA); // ammy
            }
            else
            {
                m.WriteU16(0x8018233A, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[25];
        if (castle == 0x37) // 55
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal += RELIC_MAX;
                m.WriteU16(0x80181300, wiaal);
                m.WriteU16(0x8019400C, 0x0000);
            }
            else
            {
                m.WriteU16(0x80181326, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[25];
        if (castle == 0x24)
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal |= 0x8000;
                m.WriteU16(0x801829DC, wiaal); // 1 wolf
                m.WriteU16(0x801829D8, 0xA);
                m.WriteU16(0x801831C0, wiaal); // 2 wolfs
                m.WriteU16(0x801831BC, 0xA);
            }
            else
            {
                m.WriteU16(0x801829DC, wiaal);
                m.WriteU16(0x801831C0, wiaal);
            }
        }

        // cc is 45 after big teddy miniboss
        // nz is 44 after teddy talos
        wiaal = WhatIsAtLoc[26];
        if (castle == 0x2D)
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal |= 0x8000;
                // The write at 0x801AC85C must come before the next line, because it uses the
                // top-bit form only.
                m.WriteU16(0x801AC84C, 0x26EC);
                m.WriteU16(0x801AC85C, wiaal);
                // The second pickup drops the top bit and takes the relic offset instead.
                // For example, 5 becomes 5 + RELIC_MAX.
                wiaal = (ushort)((wiaal & 0x7FFF) + RELIC_MAX);
                m.WriteU16(0x801ACB0C, 0x0000);
                m.WriteU16(0x80182570, wiaal);
            }
            else
            {
                m.WriteU16(0x801AC85C, wiaal);
                m.WriteU16(0x80182598, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[27];
        if (castle == 0x3C) // 60
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal += RELIC_MAX;
                m.WriteU16(0x80181788, wiaal);
                m.WriteU16(0x8019F728, 0x0000);
            }
            else
            {
                m.WriteU16(0x801817B2, wiaal);
            }
        }

        wiaal = WhatIsAtLoc[27];
        if (castle == 0x25)
        {
            if (wiaal > 29) // skill o doom
            {
                wiaal = RelicIdToItemNumber((byte)wiaal);
                wiaal |= 0x8000;
                m.WriteU16(0x801818FA, wiaal);
                m.WriteU16(0x801818F6, 0xA);
                // also change this part for gravity boots
                m.WriteU16(0x801818F4, 120);
                return;
            }
            else
            {
                m.WriteU16(0x801818FA, wiaal);
            }
        }
    }
}
