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
        // Read once per call. The stage ids tested below are all distinct, so at most one
        // block writes on any call.
        var stageId = m.ReadU8(0x800974A0);
        var rewardId = (ushort)WhatIsAtLoc[(int)RelicLocationId.LOC_TRIO];

        // we patch the adjacent chest after beating the boss
        // to avoid patching too much we only patch with actual relics
        if (stageId == 0x3E)
        {
            // Slot 35 is the only one that also skips 255; then neither branch writes and the
            // pickup stays unpatched.
            if (rewardId > 29) // skill o doom
            {
                if (rewardId != 255)
                {
                    rewardId = RelicIdToItemNumber((byte)rewardId);
                    // Items use a relic-style pickup here, so the item number is shifted past the
                    // relic range. For example, item number 5 is written as 5 + RELIC_MAX.
                    rewardId += RELIC_MAX;
                    m.WriteU16(0x8018198C, rewardId);
                }
            }
            else
            {
                m.WriteU16(0x8019465C, 17);
                m.WriteU16(0x801819AA, rewardId);
            }
        }

        // Reloaded because the block above may have overwritten rewardId with a converted value.
        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_TRIO];
        if (stageId == 0x2A)
        {
            if (rewardId > 29) // skill o doom
            {
                if (rewardId != 255)
                {
                    rewardId = RelicIdToItemNumber((byte)rewardId);
                    // This variant tags items by setting the top bit instead of adding an offset.
                    // For example, item number 5 becomes 0x8005.
                    rewardId |= 0x8000;
                    // Both branches write the same five-word record. They differ only in the third
                    // word (0xA for items, 0xB for relics) and the id in the last word.
                    m.WriteU16(0x801823B0, 0x100);
                    m.WriteU16(0x801823B2, 0xA8);
                    m.WriteU16(0x801823B4, 0xA);
                    m.WriteU16(0x801823B6, 16);
                    m.WriteU16(0x801823B8, rewardId);
                }
            }
            else
            {
                m.WriteU16(0x801823B0, 0x100);
                m.WriteU16(0x801823B2, 0xA8);
                m.WriteU16(0x801823B4, 0xB);
                m.WriteU16(0x801823B6, 16);
                m.WriteU16(0x801823B8, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_HEARTOFVLAD];
        if (stageId == 0x3B) // 59
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId += RELIC_MAX;
                m.WriteU16(0x801812A8, rewardId);
                m.WriteU16(0x80192CBC, 0x0000);
            }
            else
            {
                m.WriteU16(0x801812CA, rewardId); // obscuring
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_HEARTOFVLAD];
        if (stageId == 0x26)
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId |= 0x8000;
                m.WriteU16(0x80181DCC, rewardId);
                m.WriteU16(0x80181DC8, 0xA); // 2 items
            }
            else
            {
                m.WriteU16(0x80181DCC, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_TOOTHOFVLAD];
        if (stageId == 0x3A) // 58
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId += RELIC_MAX;
                m.WriteU16(0x801813B4, rewardId);
                m.WriteU16(0x80198970, 0x0000);
            }
            else
            {
                m.WriteU16(0x801813D8, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_TOOTHOFVLAD];
        if (stageId == 0x21) // 33
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId |= 0x8000;
                m.WriteU16(0x8018233A, rewardId);
                m.WriteU16(0x80182336, 0xA); // ammy
            }
            else
            {
                m.WriteU16(0x8018233A, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_RIBOFVLAD];
        if (stageId == 0x37) // 55
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId += RELIC_MAX;
                m.WriteU16(0x80181300, rewardId);
                m.WriteU16(0x8019400C, 0x0000);
            }
            else
            {
                m.WriteU16(0x80181326, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_RIBOFVLAD];
        if (stageId == 0x24)
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId |= 0x8000;
                m.WriteU16(0x801829DC, rewardId); // 1 wolf
                m.WriteU16(0x801829D8, 0xA);
                m.WriteU16(0x801831C0, rewardId); // 2 wolfs
                m.WriteU16(0x801831BC, 0xA);
            }
            else
            {
                m.WriteU16(0x801829DC, rewardId);
                m.WriteU16(0x801831C0, rewardId);
            }
        }

        // cc is 45 after big teddy miniboss
        // nz is 44 after teddy talos
        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_RINGOFVLAD];
        if (stageId == 0x2D)
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId |= 0x8000;
                // The write at 0x801AC85C must come before the next line, because it uses the
                // top-bit form only.
                m.WriteU16(0x801AC84C, 0x26EC);
                m.WriteU16(0x801AC85C, rewardId);
                // The second pickup drops the top bit and takes the relic offset instead.
                // For example, 5 becomes 5 + RELIC_MAX.
                rewardId = (ushort)((rewardId & 0x7FFF) + RELIC_MAX);
                m.WriteU16(0x801ACB0C, 0x0000);
                m.WriteU16(0x80182570, rewardId);
            }
            else
            {
                m.WriteU16(0x801AC85C, rewardId);
                m.WriteU16(0x80182598, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_EYEOFVLAD];
        if (stageId == 0x3C) // 60
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId += RELIC_MAX;
                m.WriteU16(0x80181788, rewardId);
                m.WriteU16(0x8019F728, 0x0000);
            }
            else
            {
                m.WriteU16(0x801817B2, rewardId);
            }
        }

        rewardId = WhatIsAtLoc[(int)RelicLocationId.LOC_EYEOFVLAD];
        if (stageId == 0x25)
        {
            if (rewardId > 29) // skill o doom
            {
                rewardId = RelicIdToItemNumber((byte)rewardId);
                rewardId |= 0x8000;
                m.WriteU16(0x801818FA, rewardId);
                m.WriteU16(0x801818F6, 0xA);
                // also change this part for gravity boots
                m.WriteU16(0x801818F4, 120);
                return;
            }
            else
            {
                m.WriteU16(0x801818FA, rewardId);
            }
        }
    }
}
