using System.Buffers.Binary;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class RandoPatch
    {
        // ==================================================
        // ===== Feature Checks ===============================

        //0x800ff494
        public static bool func_800FF494(CpuContext c, IMemory m)
        {
            byte Preset = m.ReadU8(PresetMemoryOffset);
            uint magic1 = m.ReadU32(0x800FF4C0);
            uint magic2 = m.ReadU32(0x800FF4C4); 
            // When both words match, the result depends only on the low bit of the byte at
            // 0x80097BF4: odd gives 32, even gives 64, and the preset is never checked.
            if(magic1 == 0x3C068009 && magic2 == 0x34C67BF4)
            {
                byte flags = m.ReadU8(0x80097BF4);
                if(flags % 2 == 1)
                {
                    c.V0 = 32;
                } else {
                    c.V0 = 64;
                }
                return false;
            }
            // Presets other than 6, 7 and 8 return true with nothing changed. Every false return
            // in this method sets V0 first.
            if(Preset != 6 && Preset != 7 && Preset != 8)
                return true;
            int roll;
            uint relicMultiplier;
            uint pItemList = c.A0;
            uint Unirandom = m.ReadU32(0x80097BE4);
            ushort candidate0 = m.ReadU16(pItemList + 26);
            ushort candidate1 = m.ReadU16(pItemList + 28);
            uint RelicChanceBase = m.ReadU16(pItemList + 30);
            uint RelicChanceStageMod = m.ReadU16(pItemList + 32);
            ushort useRelic = 0;
            /* S4 */ uint RelicSlot = 78;
            /* S3 */ uint pInventoryItemList = 0x800733D8;
            uint relicId;
            byte StageId = m.ReadU8(0x800974A0);
            ushort ItemId = 0;
            bool replaceItem = false;
            // Only items 157 to 186 inclusive, in either candidate, take part; anything else keeps
            // the original drop logic.
            if((candidate0 > 156 && candidate0 < 187) || (candidate1 > 156 && candidate1 < 187))
                replaceItem = true;
            if(!replaceItem)
                return true;
            c.A0 = 0x4B; // Relic Multiplier
            c.A1 = 4;
            //jal   SoTN_dra.CheckEquipmentItemCount
            SoTN_dra.CheckEquipmentItemCount(c, m);
            relicMultiplier = c.V0;
            //jal   SoTN_main.rand
            SoTN_main.rand(c, m);
            roll = (int)c.V0 & 0xff;
            //jal   SoTN_main.rand
            SoTN_main.rand(c, m);
            // The cast covers the whole sum before the division: with rand low bits 15 and
            // Unirandom 25, the roll drops by (15 + 25) / 20 = 2.
            roll -= (int)((c.V0 & 0x1f) + Unirandom) / 20;
            if(relicMultiplier != 0)
                roll -= (int)(RelicChanceBase*relicMultiplier);
            // roll is an int and RelicChanceBase a uint, so C# compares them as long; a negative
            // roll counts as below the chance and does not wrap to a huge value. Bit 0 of the byte
            // at 0x80097490 skips the roll and always takes this branch.
            if((roll < RelicChanceBase) || ((m.ReadU8(0x80097490) & 1) == 1))
            {
                // Force relic if it's the item being treated
                if(candidate0 > 156 && candidate0 < 187) {
                    ItemId = candidate0;
                    useRelic = 1;
                } else {
                    c.V0 = 64;
                    return false;
                }
            }
            if(useRelic == 0){
                roll -= (int)RelicChanceBase;
                if(relicMultiplier != 0)
                    roll -= (int)(RelicChanceStageMod*relicMultiplier);
                //jal   SoTN_main.rand
                SoTN_main.rand(c, m);
                roll -= (int)((c.V0 & 0x1f) + Unirandom) / 20;
                if(roll >= RelicChanceStageMod)
                {
                    //jal   SoTN_main.rand
                    SoTN_main.rand(c, m);
                    // For a rand value under 2^31, roll is 0 to 27. Each zero chance adds 1 and
                    // relicMultiplier is added last, so 5 with both chances zero and multiplier 1
                    // gives 8.
                    roll = (int)c.V0 % 28;
                    if(RelicChanceBase == 0)
                        roll++;
                    if(RelicChanceStageMod == 0)
                        roll++;
                    c.V0 = (uint)roll + relicMultiplier;
                    return false;
                }
                if(candidate1 > 156 && candidate1 < 187){
                    ItemId = candidate1;
                    useRelic = 1;
                } else {
                    c.V0 = 32;
                    return false;
                }
            }
            // Item ids 157 to 186 become 0 to 29 here.
            ItemId = (ushort)(ItemId-157);
            // Slots 78 to 255 are scanned, 188 bytes apart, and a slot is free when its halfword
            // at +38 is zero. Slot 78 starts at 0x800733D8 + 78*188 = 0x80076D20.
            do {
                if(m.ReadU16(pInventoryItemList + RelicSlot*188 + 38) == 0)
                    break;
                RelicSlot = (ushort)(RelicSlot+1);
            } while(RelicSlot <= 255);
            // No free slot
            if(RelicSlot > 255)
            {
                // RelicSlot passes 255 only when every slot was taken; V0 is 0 and nothing
                // is spawned.
                c.V0 = 0;
                return false;
            }
            relicId = RelicTable[(int)StageId];
            // A zero table entry skips the spawn, but V0 is still 0, the same as after a spawn.
            if (relicId != 0)
            {
                m.WriteU32(pInventoryItemList + RelicSlot*188 + 40, relicId);
                m.WriteU16(pInventoryItemList + RelicSlot*188 + 44, (ushort)0);
                // The nonzero value at +38 is what the scan above treats as an occupied slot.
                m.WriteU16(pInventoryItemList + RelicSlot*188 + 38, (ushort)11);
                m.WriteU16(pInventoryItemList + RelicSlot*188 + 48, ItemId);
                ushort posX = m.ReadU16(pInventoryItemList + 2);
                ushort posY = m.ReadU16(pInventoryItemList + 6);
                // The position is copied from slot 0 with y lowered by 24, so 120 becomes 96. A y
                // below 24 wraps around as a ushort.
                posY -= 24;
                m.WriteU16(pInventoryItemList + RelicSlot*188 + 2, posX);
                m.WriteU16(pInventoryItemList + RelicSlot*188 + 6, posY);
            }
            c.V0 = 0;
            return false;
        }

        public static void ReverseLibraryCard_func_8010E42C_Pre(CpuContext c, IMemory m)
        {
            byte Preset = m.ReadU8(PresetMemoryOffset);
            byte flag = m.ReadU8(0x800DD20C);
            // If item in slot - is LIBRARY card && opening spell
            if(flag != 0xE6)
                return;
            // Check if holding L2
            ushort btn2 = (ushort)(m.ReadU16(0x80097490) & (ushort)0x4000);
            if(m.ReadU32(0x8003CA60) != 0 && btn2 != 0)
            {
                // The reverse flag needs both the held bit and a nonzero word at 0x8003CA60. Every
                // other pass through here clears the flag and resets 0x800A3C98 to 0x7C0E, so the
                // setting is rebuilt on each pass.
                m.WriteU8(RLBCMemoryOffset, (byte)1);
                m.WriteU16(0x800A3C98, (ushort)0x88BE);
            } else {
                m.WriteU8(RLBCMemoryOffset, (byte)0);
                m.WriteU16(0x800A3C98, (ushort)0x7C0E);
            }
        }

        /// <summary>
        /// Runs after func_800F16D0. While 0x80097C98 is 6 and the reverse flag is 1, a returned 2
        /// becomes 34, and ReverseLibraryCard_func_800F223C_Pre maps 34 back to 2. State 5 resets
        /// 0x800A3C98 to 0x7C0E, which is 31758, the default used elsewhere.
        /// </summary>
        public static void ReverseLibraryCard_func_800F16D0_Post(CpuContext c, IMemory m)
        {
            // Check for SpellbookRDY state
            if(m.ReadU8(0x80097C98) == 6 && m.ReadU8(RLBCMemoryOffset) == 1)
            {
                // If 2, move Spell Casting offset to High/LowerLB
                if(c.V0 == 2)
                    c.V0 = 34;
            }
            // If spell is grounded, restore state
            if(m.ReadU8(0x80097C98) == 5)
            {
                m.WriteU16(0x800A3C98, (ushort)0x7C0E);
            }
        }

        public static void ReverseLibraryCard_func_800F223C_Pre(CpuContext c, IMemory m)
        {
            // If casting from High/LowerLB, move back to SpellbookRdy
            // Returning from the 'jal' is supposed to return to func_800F16D0
            if(m.ReadU8(0x800974A0) == 34 && m.ReadU8(RLBCMemoryOffset) == 1)
            {
                // 34 is stage 2 with bit 0x20 set, the bit UseMagicMirror toggles between castles,
                // so this reverses the remap made in the Post hook.
                m.WriteU8(0x800974A0, (byte)2);
            }
        }

        /// <summary>
        /// Picks a value by state. A nonzero word at 0x8003C730 returns the word at 0x800974A0.
        /// Otherwise the state at 0x80097C98 decides: 4 gives 43, 5 gives 11, 6 gives the stored
        /// destination byte, and anything else uses a table lookup.
        /// </summary>
        public static void func_800F16D0(CpuContext c, IMemory m)
        {
            // lui   v0, 0x8004
            c.V0 = 0x80040000;
            // lw    v0, -0x38d0(v0)
            c.V0 = m.ReadU32(c.V0 - 0x38d0);
            // beq   v0, zero, branch
            if(c.V0 == 0)
            {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                // lui   v0, 0x8009
                c.V0 = 0x80090000;
                // lw    v0, 0x74a0(v0)
                c.V0 = m.ReadU32(c.V0 + 0x74a0);
                return;
            }
            // end beq
            // lui   v1, 0x8009
            c.V1 = 0x80090000;
            // lw    v1, 0x7c98(v1)
            c.V1 = m.ReadU32(c.V1 + 0x7c98);
            if(c.V1 != c.V0)
            {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                // rec: This allows cross castle relics to use same spellbook
                c.V0 = 43;
                // jr    ra
                return;
            }
            // end branch
            if(c.V1 != c.V0)
            {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                c.V0 = 11;
                // jr    ra
                return;
                // end branch
            }
            // State 6 is what UseMagicMirror writes to 0x80097C98, and 0x800F1724 is the stage
            // byte UpdateDestLBC sets, so after a mirror jump this returns the chosen destination
            // stage.
            if(c.V1 == c.V0)
            {
                c.V0 = m.ReadU8(0x800F1724);
                return;
            }
            // Other slots
            // li    v0, 0x2
            c.V0 = 2;
            // Load equipment id
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3c8c);
            // The shifts give index*10, the byte stride of the halfword table at 0x800A2464, so
            // index 3 reads offset 30.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;

            // Check if character is in reverse mode
            c.V0 = 0x80090000;
            c.V0 = m.ReadU32(c.V0 + 0x74a0);
            c.At = 0x800A0000;
            c.At = c.At + c.V1;
            c.V1 = m.ReadU16(c.At + 0x2464);
            // Only when bit 0x20 of the word at 0x800974A0 is set is bit 0x20 of the table value
            // flipped, so 0x02 would become 0x22.
            c.V0 = c.V0 & 32;
            // beq   v0, zero, EXIT
            if(c.V0 == 0)
            {
                c.V0 = c.V1;
                return;
            }
            c.V0 = c.V1;
            // Swaps onto L/R for item 32 (L Isa) when Reverse mode is on
            c.V1 = c.V1 ^ 32;
            c.V0 = c.V1;
        }

        // ==================================================
        public static void NO3_EntityCutscene_Pre(CpuContext c, IMemory m)
        {
            // 339738630 -> 0x14400006
            if(m.ReadU32(0x801BEFB0) != 0x14400006)
                m.WriteU8(0x8003BE21, (byte)1);
        }

        public static void TargetConfirmedActive(CpuContext c, IMemory m)
        {
            // Prevent running this function if not a Ctlb
            if(m.ReadU8(PresetMemoryOffset) != 8)
                return;
            uint frameCounter = m.ReadU32(0x8003C8C4);
            uint pBaseResources = 0x800A89F0;
            // Runs only on frames whose counter has its low six bits clear, once every 64 frames.
            if((frameCounter & 0x3f) == 0)
            {
                // Walks 391 entries, 0x28 bytes apart, from 0x800A89F0 up to 0x800AC708.
                do {
                    // Resources->SpriteBank
                    ushort h0r = m.ReadU16(pBaseResources + 0x1A);
                    if(h0r >= 182 && h0r < 187)
                    {
                        // Doll window
                        uint dollstat = 0x8009797A - (h0r - 182u);
                        if(m.ReadU8(dollstat) > 0 && m.ReadU8(pBaseResources + 0x25) != 36)
                        {
                            m.WriteU8(pBaseResources + 0x25, (byte)36);
                        }
                    }
                    pBaseResources += 0x28;
                } while(pBaseResources < 0x800AC708);
            }
        }

        public static void func_800FF460(CpuContext c, IMemory m)
        {
            // When this word matches, the result is fixed at 256 and A0 is ignored.
            if(m.ReadU32(0x800FF460) == 0x34020000)
            {
                c.V0 = 256;
                return;
            }
            
            // V0 = A0 + ((low 32 bits of A0 times the word at 0x80097BE4) >> 7), with a logical
            // shift. A0 100 and 64 give 100 + 6400/128 = 150. HI is set the way the mult would
            // leave it.
            if(c.A0 != 0)
            {
                //lui     v0, 0x8009
                c.V0 = 0x80090000;
                //lw      v0, 0x7be4(v0)
                c.V0 = m.ReadU32(c.V0 + 0x7be4);
                //mult    a0, v0
                long mult = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)mult;
                c.HI = (uint)(mult >> 32);
                //mflo    v0
                c.V0 = c.LO;
                c.V0 = c.V0 >> 7;
                //addu    v0, a0, v0
                c.V0 = c.A0 + c.V0;
            } else {
                //move    v0, zero
                c.V0 = 0;
            }
        }

        public static void MagicMaxUp_Pre(CpuContext c, IMemory m)
        {
            // Check if GImseCard
            if(c.A1 == 16384 && m.ReadU32(0x800FE0F4) == 0x10400003)
            {
                uint pMaxHP = 0x80097BB4;
                uint pMP = 0x80097BB0;
                // Both words get the old pMaxHP plus 3, so pMP is set to the new maximum and not
                // raised by 3: 40 becomes 43 in both.
                uint iVal = m.ReadU32(pMaxHP) + 3;
                m.WriteU32(pMaxHP, iVal);
                m.WriteU32(pMP, iVal);
            }
        }

        public static void UpdateDestLBC(CpuContext c, IMemory m,
          byte StageId, ushort RoomId, ushort XPos, ushort YPos, ushort TsLba)
        {
            m.WriteU8(0x800F1724, StageId);
            m.WriteU16(0x800A25E6, RoomId);
            m.WriteU16(0x800A25E2, XPos);
            m.WriteU16(0x800A25E4, YPos);
            m.WriteU16(0x800A3C98, TsLba);
        }

        public static bool MagicMirrorRoomFilter(CpuContext c, IMemory m){
            // Test CurRoomId in table
            //  if match, run, else false
            uint RoomId = m.ReadU32(0x800730B0);
            uint RoomTest = m.ReadU32(0x800730B4);
            byte StageId = m.ReadU8(0x800974A0);
            uint b0, b1, b2;
            int filteroffset = 0;
            do {
                // MM_Filter holds triples of stage, room word and test word, and ends with a
                // triple whose first value is 0xFF. The first triple is always compared before any
                // terminator check.
                b0 = MM_Filter[filteroffset*3];
                b1 = MM_Filter[filteroffset*3+1];
                b2 = MM_Filter[filteroffset*3+2];
                if(StageId == b0 && (RoomId == b1 && RoomTest == b2))
                {
                    return true;
                }
                filteroffset++;
            } while(MM_Filter[filteroffset*3] != 0xFF);
            return false;
        }

        public static void UseMagicMirror(CpuContext c, IMemory m)
        {
            // Default to singular spellbook
            m.WriteU16(0x800A3C98, (ushort)31758);
            // Stage ID
            byte StageId = m.ReadU8(0x800974A0);
            // Current Room Coordinates
            ushort CurXPos = m.ReadU16(0x800973F0);
            ushort CurYPos = m.ReadU16(0x800973F4);
            // Loaded Room Coordinates
            ushort LoadedXPos = m.ReadU16(0x800730C8);
            ushort LoadedYPos = m.ReadU16(0x800730CC);
            // Loaded Room ID
            ushort LoadedRoomId = m.ReadU16(0x801375BC);
            // Normalize Room offset
            LoadedRoomId -= StageRoomTableBase[(int)StageId];
            // Always default if TLBA is 0
            // Check if room is any filtered room
            if((StageRoomTableBase[(int)StageId] == 0) || MagicMirrorRoomFilter(c, m))
            {
                // Can't make the jump here, play failed sound
                c.A0 = 0x6F2;
                // On failure only the default 31758 has been written, and no destination is set.
                SoTN_dra.PlaySfx(c, m);
                return;
            }

            // Bit 0x20 switches the stage between the two castles. TLBA then comes from a table
            // with a 44-byte stride, indexed by the destination stage.
            StageId = (byte)(StageId^0x20);
            // Grab TLBA from that table
            ushort TLBA = m.ReadU16(0x800A3C40 + StageId*44u);

            // Coordinates are mirrored only when the destination lacks bit 0x20: a loaded x of 512
            // and a current x of 100 give 412. In the other direction they are kept.
            if((byte)(StageId & (byte)0x20) == 0)
            {
                // Flip XPos
                CurXPos = (ushort)(LoadedXPos - CurXPos);
                // Flip YPos
                CurYPos = (ushort)(LoadedYPos - CurYPos);
            }

            UpdateDestLBC(c, m, StageId, LoadedRoomId, CurXPos, CurYPos, TLBA);
            // State 6 makes func_800F16D0 return the stored destination stage. The 4 starts the
            // countdown MagicMirrorFrameUpdate uses to restore the default destination.
            m.WriteU8(0x80097C98, (byte)6);
            m.WriteU8(RestoreLBCOffset, (byte)4);
        }

        public static void MagicMirrorFrameUpdate(CpuContext c, IMemory m)
        {
            if(m.ReadU32(0x800DF4F0) != 0x4947412D)
                return;
            byte p1 = m.ReadU8(0x8003BEBC);
            byte p2 = m.ReadU8(0x8003BEBD);
            // Both bytes end up holding the OR of the two, so a bit set in either one is set in
            // both.
            p1 |= p2;
            m.WriteU8(0x8003BEBC, (byte)p1);
            m.WriteU8(0x8003BEBD, (byte)p1);
            byte matchRelic = m.ReadU8(RestoreLBCOffset);
            if(matchRelic > 0)
            {
                matchRelic--;
                // Return back to start
                if(matchRelic == 0)
                {
                    // Each call lowers the count once, so after a jump sets 4 the fourth later
                    // call restores stage 2, room 40, position 16,132 and 31758. The countdown
                    // runs before the mirror check, so a jump made in this call is first counted
                    // on the next one.
                    UpdateDestLBC(c, m, 2, 40, 16, 132, 31758);
                }
                m.WriteU8(RestoreLBCOffset, matchRelic);
            }
            
            // Magic Mirror Code
            // Check if spellbook is ready
            uint Slot = m.ReadU32(0x80097C08);
            // SpellbookState is a byte, so the increment turns 255 into 0, which blocks
            // activation.
            byte SpellbookState = m.ReadU8(0x80097A55);
            // Add to switch check to prevent adding multiple times
            if(Slot == 34)
                SpellbookState ++;
            // Block activation in these game states
            ushort gameState = m.ReadU16(0x80073404);
            // These states force the count to zero, so no jump can start during them.
            if(gameState == 16 || gameState == 10 || gameState == 13 || gameState == 5 || gameState == 24 || gameState == 7)
                SpellbookState = 0;
            // Require L+R+Confirm, V2 accidental activations
            ushort flag = (ushort)(m.ReadU16(0x80097490)&80);
            // The mask 80 needs bits 0x40 and 0x10 of 0x80097490 held together, plus bit 0x10 of
            // 0x80097494.
            ushort flag2 = (ushort)(m.ReadU16(0x80097494)&16);
            if(SpellbookState > 0 && flag == 80 && flag2 == 16)
            {
                UseMagicMirror(c, m);
            }

            // Check if all non-default relics are enabled and give alt. max hearts
            int n = 0;
            for(uint i = 0; i < 7; i++)
            {
                // Prevent pass for relic if count <= 0
                if(m.ReadU8(0x80097976 + i) > 0)
                    n++;
            }

            // Bytes 0x80097976 to 0x8009797C must all be nonzero. Then seven pairs of words, 8
            // bytes apart, get 99 and 9899, and they are written again on every call while this
            // holds.
            if(n == 7)
            {
                for(uint i = 0; i < 7; i++)
                {
                    m.WriteU32(0x80097C44 + i*8, (uint)99);
                    m.WriteU32(0x80097C48 + i*8, (uint)9899);
                }
            }
        }

        // ==================================================
        public static void SecondCastleStart(CpuContext c, IMemory m)
        {
            uint magic1= m.ReadU32(0x801BA3A4);
            if(magic1 == 0x34040020)
            {
                // Writes all four bytes at 0x800974A0, which other code reads both as a byte and
                // as a word; 32 is stage 0 with bit 0x20 set. SecondStartOffset is the flag
                // OverrideIsRelicActive checks.
                m.WriteU32(0x800974A0, 32);
                m.WriteU32(0x8013AED0, 0x0);
                m.WriteU8(SecondStartOffset, 1);
            }
        }

        // ==================================================
        // Patch Relics to work in reverse
        //   In Ctlb, all are backwards under the following conditions:
        //      Start is enabled
        //      NO2 is not complete
        //      Second/SO is not complete
        //

        public static bool OverrideIsRelicActive(CpuContext c, IMemory m)
        {
            byte p0 = m.ReadU8(0x800974A0);
            byte p1 = (byte)( m.ReadU8(0x8006BBFB)&1 );
            byte p2 = (byte)( m.ReadU8(0x8006BCC0)&4 );
            // Not NZ (!=0), Start is OK + NO2 complete is not true (==0)
            if((m.ReadU8(SecondStartOffset)) > 0 && ((byte)(p0 & 32)) == 32 && (byte)(p1 | p2) == 0)
            {
                // Force all backwards
                if(c.A0 == 12 || c.A0 == 13)
                {
                    // Relics 12 and 13 report active when the start flag is set, the stage has bit
                    // 0x20, and the bits at 0x8006BBFB and 0x8006BCC0 are both clear.
                    c.V0 = 1;
                    return false;
                }
            }

            // Each check below applies only while its pointer word holds the expected value. V0 is
            // then 2 if bit 1 is set in either byte of the pair, else 0. The second byte of each
            // pair lies in the range MagicMirrorFrameUpdate counts.
            if(c.A0 == 13)
            {
                if(m.ReadU32(0x800A88A0) == 0x800E03D8)
                {
                    c.V0 = (uint)m.ReadU8(0x80097971) | (uint)m.ReadU8(0x8009797C);
                    c.V0 &= 0x2;
                    return false;
                }
            }
            if(c.A0 == 12)
            {
                if(m.ReadU32(0x800A8880) == 0x800E03FC)
                {
                    c.V0 = (uint)m.ReadU8(0x80097970) | (uint)m.ReadU8(0x8009797A);
                    c.V0 &= 0x2;
                    return false;
                }
            }
            if(c.A0 == 0)
            {
                if(m.ReadU32(0x800A8840) == 0x800E05C8)
                {
                    c.V0 = (uint)m.ReadU8(0x80097964) | (uint)m.ReadU8(0x80097976);
                    c.V0 &= 0x2;
                    return false;
                }
            }
            if(c.A0 == 7)
            {
                if(m.ReadU32(0x800A8850) == 0x800E04C4)
                {
                    c.V0 = (uint)m.ReadU8(0x8009796B) | (uint)m.ReadU8(0x80097977);
                    c.V0 &= 0x2;
                    return false;
                }
            }
            if(c.A0 == 4)
            {
                if(m.ReadU32(0x800A8890) == 0x800E0534)
                {
                    c.V0 = (uint)m.ReadU8(0x80097968) | (uint)m.ReadU8(0x8009797B);
                    c.V0 &= 0x2;
                    return false;
                }
            }
            // Returning true leaves V0 unchanged for every other relic id or pointer value.
            return true;
        }

        //
        // Ctlb: w0_045 Timeline linear updates, forward to backward
        //
        public static void func_ptr_8017000C_w0_045(CpuContext c, IMemory m)
        {
            // Builds a 0x18-byte frame saving RA and S0. No path returns early, so the restore at
            // the end always runs.
            c.SP = c.SP - 0x18;
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5FC0;
            m.WriteU32(c.SP + 0x14, c.RA);
            m.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x8017ADE0;
            //jal   SetSpriteBank1_w0_045
            SoTN_w0_045.SetSpriteBank1_w0_045(c, m);
            c.V0 = 0x80180000;
            c.V0 = m.ReadU32(c.V0 - 0x5C8C);
            // if first SpriteBank loaded
            if(c.V0 == 0)
            {
                c.V0 = 0xFFFF8012;
                c.V1 = 0x80070000;
                c.V1 = m.ReadU32(c.V1 - 0x3C48);
                // Set timeline frames
                c.V0 = 0xFFFF8010;
                m.WriteU16(c.V1 + 0x54, (ushort)c.V0);
                c.V0 = 0x110;
                m.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V0 = 0x64;
            } else {
                c.V0 = 0xFFFF8012;
                c.V1 = 0x80070000;
                c.V1 = m.ReadU32(c.V1 - 0x3C48);
                // Set timeline frames
                m.WriteU16(c.V1 + 0x54, (ushort)c.V0);
                c.V0 = 0x128;
                m.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V0 = 0x66;
            }
            // The first sprite bank writes 0x8010, 0x110 and 0x64, otherwise 0x8012, 0x128 and
            // 0x66, all as halfwords of the entity pointed to by the word at 0x8006C3B8.
            m.WriteU16(c.V1 + 0x5A, (ushort)c.V0);

            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x33E4;
            c.V0 = m.ReadU32(c.S0);
            c.V1 = 0x70000;
            // The speed at 0x800733E4 grows by 0x5800 per call and is capped at 0x70000 by a
            // signed compare. 0x6C000 becomes 0x71800 and is clamped; a negative sum is never
            // clamped.
            c.V0 = c.V0 + 0x5800;
            m.WriteU32(c.S0, c.V0);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if(c.V0 != 0)
            {
                // Clamp speed
                m.WriteU32(c.S0, c.V1);
            }

            // Load PlayerDirection
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 + 0x2F20);
            c.V0 = c.V0 & 1;

            // If facing left
            if(c.V0 != 0)
            {
                // Load _w0_045GenStateNum2
                c.V0 = 0x80070000;
                c.V0 = m.ReadU16(c.V0 + 0x3406);
                if(c.V0 == 0)
                {
                    c.V0 = 40;
                    c.RA = 0x8017AEBC;
                    // The call's result in V0 picks the branch. Zero sets state 0xCF, and nonzero
                    // sets 0xCD with speed 0x28000 through SetSpeedX_w0_045.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017A718);
                    if(c.V0 == 0)
                    {
                        c.A0 = 0x20000;
                        c.V0 = 40;
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                        c.V0 = 0xCF;
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3406, (ushort)0);
                        m.WriteU32(c.S0, 0);
                        c.At = 0x80070000;
                        m.WriteU32(c.At + 0x33E0, 0);
                    } else {
                        c.A0 = 0x20000;
                        c.A0 = c.A0 | 0x00008000;
                        c.V0 = 0x29;
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                        // Set _w0_045GenStateNum2 to 0
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3406, (ushort)0); 
                        m.WriteU32(c.S0, 0);
                        c.RA = 0x8017AEE4;
                        //jal   SetSpeedX_w0_045
                        SoTN_w0_045.SetSpeedX_w0_045(c, m);
                        c.V0 = 0xCD;
                    }
                    // Set _w0_045GenState
                    c.At = 0x80070000;
                    m.WriteU8(c.At + 0x3484, (byte)c.V0);
                    c.At = 0x80070000;
                    m.WriteU16(c.At + 0x3428, (ushort)0);
                    c.At = 0x80070000;
                    m.WriteU16(c.At + 0x342A, (ushort)0);
                    c.V0 = 0x80040000;
                    // The routine called is whatever pointer sits at 0x8003C7DC, with 0x64B in A0.
                    c.V0 = m.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x64B;
                    c.RA = 0x8017AF3C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                } else {
                    // Second state already activated, sleep
                    c.V0 = 40;
                    c.V1 = 0x80040000;
                    c.V1 = m.ReadU32(c.V1 - 0x3824);
                    c.At = 0x80070000;
                    m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                    m.WriteU32(c.S0, 0);
                    c.At = 0x80070000;
                    m.WriteU32(c.At + 0x33E0, 0);
                    c.A0 = 0x64B;
                    c.RA = 0x8017AEAC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                }
            } else {
                c.A0 = 0x1000;
                c.RA = 0x8017AF4C;
                SoTN_w0_045.DecelerateX_w0_045(c, m);
                c.RA = 0x8017AF54;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017A718);
                if(c.V0 != 0)
                {
                    c.A0 = 0xC000;
                    // The speed is 0x20000 only while the word at 0x8017AF60 equals 0x3C040002,
                    // otherwise 0xC000.
                    if(m.ReadU32(0x8017AF60) == 0x3C040002)
                    {
                        c.A0 = 0x20000;
                    }
                    c.RA = 0x8017AF64;
                    SoTN_w0_045.SetSpeedX_w0_045(c, m);
                }
                c.V0 = 0x80070000;
                c.V0 = m.ReadU16(c.V0 + 0x3406);
                if(c.V0 == 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = m.ReadU32(c.V0 + 0x2EEC);
                    c.V0 = c.V0 & 0x80;
                    if(c.V0 != 0)
                    {
                        c.V1 = 0x80040000;
                        c.V1 = m.ReadU32(c.V1 - 0x3824);
                        c.V0 = 0xce;
                        c.At = 0x80070000;
                        m.WriteU8(c.At + 0x3484, (byte)c.V0);
                        c.A0 = 0x6F0;
                        c.RA = 0x8017AFAC;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.V0 = 1;
                        c.A0 = 0x80070000;
                        c.A0 = m.ReadU32(c.A0 - 0x3C48);
                        c.A1 = 87;
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3406, (ushort)c.V0);
                        c.V0 = 0x80040000;
                        c.V0 = m.ReadU32(c.V0 - 0x380C);
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3428, (ushort)0);
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x342A, (ushort)0);
                        c.A2 = 0;
                        c.RA = 0x8017AFE4;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                } else {
                    c.V0 = 0x80070000;
                    // 0x342A is read sign-extended. Only a negative value switches to state 0xD0
                    // and clears both counters and GenStateNum2.
                    c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x342A);
                    if((int)c.V0 < 0)
                    {
                        c.V0 = 0xd0;
                        c.At = 0x80070000;
                        m.WriteU8(c.At + 0x3484, (byte)c.V0);
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3428, (ushort)0);
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x342A, (ushort)0);
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3406, (ushort)0);
                    }
                }
            }
            c.RA = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;    
        }

        // ==================================================
        //
        // Ctlb: w0_045 Timeline linear updates, backward to forward
        //
        public static void func_ptr_80170004_w0_045(CpuContext c, IMemory m)
        {
            // Same 0x18-byte frame as the forward version. Every path reaches the restore at the
            // end.
            c.SP = c.SP - 0x18;
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 0x5fc0;
            m.WriteU32(c.SP + 0x14, c.RA);
            m.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x8017A8D4;
            //jal SetSpriteBank1_w0_045
            SoTN_w0_045.SetSpriteBank1_w0_045(c, m);
            c.V0 = 0x80180000;
            c.V0 = m.ReadU32(c.V0 - 0x5C8C);
            if(c.V0 == 0)
            {
                c.V0 = 0xFFFF8012;
                c.V1 = 0x80070000;
                c.V1 = m.ReadU32(c.V1 - 0x3c48);
                c.V0 = 0xFFFF8010;
                m.WriteU16(c.V1 + 0x54, (ushort)c.V0);
                c.V0 = 0x110;
                m.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V0 = 0x64;
            } else {
                c.V0 = 0xFFFF8012;
                c.V1 = 0x80070000;
                c.V1 = m.ReadU32(c.V1 - 0x3c48);
                m.WriteU16(c.V1 + 0x54, (ushort)c.V0);
                c.V0 = 0x128;
                m.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V0 = 0x66;
            }
            m.WriteU16(c.V1 + 0x5A, (ushort)c.V0);

            // Move Cutscene Speed to 0x2000
            c.A0 = 0x2000;
            c.RA = 0x8017A930;
            SoTN_w0_045.DecelerateX_w0_045(c, m);

            // PlayerDirection
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 + 0x2F20);
            c.V0 = c.V0 & 1;
            bool writeGenState = false;
            // Facing right ends the run at once: state 0xD0, with both speed words and
            // GenStateNum2 cleared.
            if(c.V0 == 0)
            {
                c.V0 = 0x2a;
                c.At = 0x80070000;
                m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                c.At = 0x80070000;
                m.WriteU16(c.At + 0x3406, (ushort)0);
                c.At = 0x80070000;
                m.WriteU32(c.At + 0x33E4, 0);
                c.At = 0x80070000;
                m.WriteU32(c.At + 0x33E0, 0);
                c.V0 = 0xd0;
                writeGenState = true;
            } else {
                c.V0 = 0x2a;
                // Load _w0_045GenStateNum2
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x3406;
                c.V1 = m.ReadU16(c.S0);
                // This 1 is the value GenStateNum2 is compared against in the else-if below.
                c.V0 = 0x1;
                if(c.V1 == 0)
                {
                    c.RA = 0x8017A9A0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017A718);
                    if(c.V0 != 0)
                    {
                        c.A0 = 0x20000;
                        c.A0 = c.A0 | 0x00008000;
                        c.V0 = 0x29;
                        c.At = 0x80070000;
                        m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                        m.WriteU16(c.S0, (ushort)0);
                        c.RA = 0x8017A9C0;
                        SoTN_w0_045.SetSpeedX_w0_045(c, m);
                        c.V0 = 0xcd;
                        writeGenState = true;
                    } else {
                        c.A0 = 0x20000;
                        c.V1 = 0x80070000;
                        c.V1 = m.ReadU32(c.V1 + 0x2EEC);
                        c.V0 = c.V1 & 0x80;
                        if(c.V0 != 0)
                        {
                            c.V0 = 0xce;
                            c.V1 = 0x80040000;
                            c.V1 = m.ReadU32(c.V1 - 0x3824);
                            c.At = 0x80070000;
                            m.WriteU8(c.At + 0x3484, (byte)c.V0);
                            c.A0 = 0x6F0;
                            c.RA = 0x8017A9F8;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                            c.V0 = 1;
                            c.A0 = 0x80070000;
                            c.A0 = m.ReadU32(c.A0 - 0x3C48);
                            c.A1 = 87;
                            c.At = 0x80070000;
                            m.WriteU16(c.At + 0x3428, (ushort)0);
                            c.At = 0x80070000;
                            m.WriteU16(c.At + 0x342A, (ushort)0);
                            m.WriteU16(c.S0, (ushort)c.V0);
                            c.V0 = 0x80040000;
                            c.V0 = m.ReadU32(c.V0 - 0x380C);
                            c.A2 = 0;
                            c.RA = 0x8017AA30;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        } else {
                            c.V0 = 0xce;
                            c.V0 = c.V1 & 0x40;
                            bool resetTimeline = false;
                            if(c.V0 != 0)
                            {
                                c.V0 = 0x80070000;
                                c.V0 = m.ReadU16(c.V0 + 0x2F92);
                                // A reset needs bit 0x40 of 0x80072EEC set and the halfword at
                                // 0x80072F92 zero.
                                resetTimeline = c.V0 == 0;
                                c.V0 = 0xd0;
                            }
                            if(resetTimeline)
                            {
                                c.At = 0x80070000;
                                m.WriteU8(c.At + 0x3484, (byte)c.V0);
                                c.V0 = 0x2a;
                                c.At = 0x80070000;
                                m.WriteU16(c.At + 0x3404, (ushort)c.V0);
                                c.V0 = 0xFFFC0000;
                                // The speed written to 0x800733E4 is the halfword at 0x8017AA6C
                                // moved into the upper 16 bits, so 0x0002 there would give
                                // 0x20000.
                                c.V0 = (uint)m.ReadU16(0x8017AA6C) << 16;
                                c.At = 0x80070000;
                                m.WriteU16(c.At + 0x3428, (ushort)0);
                                c.At = 0x80070000;
                                m.WriteU16(c.At + 0x342A, (ushort)0);
                                m.WriteU16(c.S0, (ushort)0);
                                c.At = 0x80070000;
                                m.WriteU32(c.At + 0x33E4, c.V0);
                                c.RA = 0x8017AA94;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017A718);
                            } else {
                                c.V1 = 0x80070000;
                                c.V1 = m.ReadU16(c.V1 + 0x3428);
                                c.V0 = 1;
                                if(c.V1 == c.V0 || c.V1 == 4 || c.V1 == 7)
                                {
                                    c.V0 = 0x80040000;
                                    c.V0 = m.ReadU32(c.V0 - 0x3824);
                                    c.A0 = 0x6EE;
                                    c.RA = 0x8017AAD4;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                    c.V1 = 0x80070000;
                                    // The call runs on the same context and may change V1, so the
                                    // counter is read again before the check against 10.
                                    c.V1 = m.ReadU16(c.V1 + 0x3428);
                                }
                                c.V0 = 10;
                                if(c.V1 == c.V0)
                                {
                                    c.V0 = 0x80040000;
                                    c.V0 = m.ReadU32(c.V0 - 0x3824);
                                    c.A0 = 0x6EF;
                                    c.RA = 0x8017AAFC;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                }
                            }
                        }
                    }
                }
                else if(c.V1 == c.V0)
                {
                    // When GenStateNum2 is 1, this waits for 0x342A to go negative. Other nonzero
                    // values change nothing here.
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x342A);
                    if((int)c.V0 < 0)
                    {
                        c.V0 = 0xcf;
                        m.WriteU16(c.S0, (ushort)0);
                        writeGenState = true;
                    }
                }
            }
            // Every path that set writeGenState stores V0 as the new state and clears both
            // counters at 0x80073428 and 0x8007342A.
            if(writeGenState)
            {
                c.At = 0x80070000;
                m.WriteU8(c.At + 0x3484, (byte)c.V0);
                c.At = 0x80070000;
                m.WriteU16(c.At + 0x3428, (ushort)0);
                c.At = 0x80070000;
                m.WriteU16(c.At + 0x342A, (ushort)0);
            }

            c.RA = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }
}
