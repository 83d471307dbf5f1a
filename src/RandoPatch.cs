/*
 * Applies randomizer presets by reading and writing emulated game memory through IMemory and
 * CpuContext. DetectPreset matches the player-entered name against known preset names and stores
 * the result in one memory byte. The other hooks read that byte back: SetupStartingRelics writes
 * starting equipment and inventory, and the two PreHandle methods change the counter at 0x80097BB0
 * or force V0. DetectPreset therefore has to run before the preset-dependent hooks, or they see
 * preset zero and change nothing.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch
{
    private static bool _initialized;

    /// <summary>
    /// Byte holding the detected PresetId. Zero means no preset has been detected yet, and
    /// DetectPreset only does work while it is zero.
    /// </summary>
    private const uint PresetMemoryOffset = 0x8000C000;
    private const uint RLBCMemoryOffset   = 0x8000C001;
    private const uint RestoreLBCOffset   = 0x8000C002;
    private const uint SecondStartOffset  = 0x8000C003;
    private const uint ExtraJumpsOffset   = 0x8000C004;

    private const uint BrainOfVladDescOffset  = 0x8000D000;
    private const uint EarOfVladDescOffset    = 0x8000D030;
    private const uint TongueOfVladDescOffset = 0x8000D060;

    /// <summary>
    /// Sets the flag on the first call and does nothing on later calls.
    /// </summary>
    private static void EnsureInitialized()
    {
        if (_initialized)
            return;

        _initialized = true;
    }

    /// <summary>
    /// True when either of the two bytes is nonzero.
    /// </summary>
    public static bool HasJPCard(IMemory m) {
        return m.ReadU8(0x8009797B)>0 || m.ReadU8(0x8009797C)>0;
    }

    /// <summary>
    /// Compares the name at 0x801A78E5 with CheckString as a prefix. Bytes past the end of
    /// CheckString are read but not compared. LastPresetStringLength ends up as the number of bytes
    /// consumed, including the terminator.
    /// </summary>
    public static bool PresetNameIs(CpuContext c, IMemory m, string CheckString) { 
        var NamePosition = 0x801A78E5;
        byte CheckPosition = 0;
        byte StringPosition = 0;
        byte PresetChar;
        LastPresetStringLength = 0;

        // When this word matches the constant, the preset byte is reset to zero and no name
        // matches.
        if (m.ReadU32(0x801A78B4)==0x75706E49) {
            m.WriteU8(PresetMemoryOffset,0);
            return false;
        }

        while (true)
        {
            PresetChar = m.ReadU8(NamePosition + StringPosition);
            StringPosition++;
            LastPresetStringLength = StringPosition;
            // A zero or space byte ends the name, and the loop then returns true.
            if(PresetChar == 0x00) break;
            if(PresetChar == 0x20) break;
            // The two-byte pair 0x81 0x7C is read as a single '-' so that hyphenated names compare
            // equal. It also advances past the second byte.
            if(PresetChar == 0x81 && m.ReadU8(NamePosition + StringPosition) == 0x7c) {
                PresetChar = 0x2D;
                StringPosition++;
            }
            if(CheckPosition < CheckString.Length && PresetChar != CheckString[CheckPosition])
                return false;
            if(CheckPosition < CheckString.Length && CheckString[CheckPosition] == 0x00)
                break;
            CheckPosition++;
        }
        return true;
    }
    /// <summary>
    /// Returns false with V0 cleared for NimbleLite, or when bit 0x02 is set in both bytes while
    /// the word at 0x800A8880 holds the given value. Otherwise it returns true and leaves V0
    /// unchanged.
    /// </summary>
    public static bool PreHandleGravityBootsMP(CpuContext c, IMemory m)
    {
        if(m.ReadU8(PresetMemoryOffset)==(byte)PresetId.NimbleLite) {
            c.V0 = 0;
            return false;
        }
        if(m.ReadU32(0x800A8880)==0x800E03FC) {
            byte EquipOffsetIsGravityBoots1 = m.ReadU8(0x80097970);
            byte EquipOffsetIsGravityBoots2 = m.ReadU8(0x8009797A);
            if((EquipOffsetIsGravityBoots1 & EquipOffsetIsGravityBoots2 & 0x02) > 0) {
                c.V0 = 0;
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Only adds to the counter at 0x80097BB0 on frames whose count at 0x8003C8C4 is a multiple of
    /// the period. For example, Warlock with 0x8009796C below 2 adds 10 every 8 frames, which is
    /// 150 over 120 frames.
    /// </summary>
    public static void PreHandleTransformationMP(CpuContext c, IMemory m)
    {
        var CurrentPreset          = (PresetId)m.ReadU8(PresetMemoryOffset);
        uint CurrentFrameCount     = m.ReadU32(0x8003C8C4);
        uint CurrentManaFramecount = m.ReadU32(0x80097BB0);
        if(CurrentPreset==PresetId.Lycanthrope && c.A0==2 && c.A1==1) {
            if(CurrentFrameCount%120==0) {
                CurrentManaFramecount++;
                m.WriteU32(0x80097BB0, CurrentManaFramecount);
            }
        }
        if(CurrentPreset==PresetId.Warlock) {
            if(m.ReadU8(0x8009796C)>1 && c.A0==1 && c.A1==1) {
                if(CurrentFrameCount%30==0)
                {
                    CurrentManaFramecount+=2;
                    m.WriteU32(0x80097BB0, CurrentManaFramecount);
                }

            } else if(m.ReadU8(0x8009796C)<2 && c.A0==1 && c.A1==1) {
                if(CurrentFrameCount % 8==0)
                {
                    CurrentManaFramecount+=10;
                    m.WriteU32(0x80097BB0, CurrentManaFramecount);
                }
            }
        }
        // Recycler uses the same rates as Warlock, but only while bit 0x02 is set in both
        // equipment bytes.
        if(CurrentPreset==PresetId.Recycler) {
            byte EquipOffsetIsGravityBoots1 = m.ReadU8(0x8009796B);
            byte EquipOffsetIsGravityBoots2 = m.ReadU8(0x80097977);
            if((EquipOffsetIsGravityBoots1 & EquipOffsetIsGravityBoots2 & 0x02) > 0) {
                if(m.ReadU8(0x8009796C)>1 && c.A0==1 && c.A1==1) {
                    if(CurrentFrameCount%30==0)
                    {
                        CurrentManaFramecount+=2;
                        m.WriteU32(0x80097BB0, CurrentManaFramecount);
                    }
                    
                } else if(m.ReadU8(0x8009796C)<2 && c.A0==1 && c.A1==1) {
                    if(CurrentFrameCount % 8==0)
                    {
                        CurrentManaFramecount+=10;
                        m.WriteU32(0x80097BB0, CurrentManaFramecount);
                    }
                }
            }
        }
    }
    public static void SetupStartingRelics(CpuContext c, IMemory m)
    {
        var CurrentPreset = (PresetId)m.ReadU8(PresetMemoryOffset);
        // The registers are saved here because the MagicMirror and Recycler branches overwrite A0
        // and A1 to pass arguments to AddToInventory. Restoring them at the end keeps the calling
        // code's registers as they were.
        CpuSnapshot ctx = c.Snapshot();
        if(CurrentPreset==PresetId.Lycanthrope)
            m.WriteU32(0x80097968, 0x00030303);
        if(CurrentPreset==PresetId.Nimble || CurrentPreset==PresetId.NimbleLite || CurrentPreset==PresetId.Expedition) {
            m.WriteU8(0x80097964, 0x03);
            m.WriteU16(0x80097970, 0x0303);
        }
        if(CurrentPreset==PresetId.Warlock) {
            m.WriteU8(0x8009796B, 0x03);
            m.WriteU8(0x80097BB8, 0x01);
            m.WriteU8(0x80097BBC, 0x01);
            m.WriteU8(0x80097BC0, 0x99);
            m.WriteU8(0x80097BC4, 0x01);
        }
        if(CurrentPreset==PresetId.BountyHunter || CurrentPreset==PresetId.TargetConfirmed) {
            m.WriteU8(0x80097973, 0x03);
            m.WriteU8(0x80097BC4, 0x63);
        }
        if(CurrentPreset==PresetId.Hitman) {
            m.WriteU8(0x80097973, 0x03);
                
            m.WriteU8(0x80097976, 0x1);
            m.WriteU8(0x80097977, 0x1);
            m.WriteU8(0x80097978, 0x1);
            m.WriteU8(0x80097979, 0x1);
            m.WriteU8(0x8009797A, 0x1);
            m.WriteU8(0x80097BC4, 0x63);
        }
        if(CurrentPreset==PresetId.MagicMirror) {
            m.WriteU8(0x8003BE1E, 0x01);
            m.WriteU8(0x8003BEBC, 0x05);
            c.A0=0x19;
            c.A1=0x01;
            SoTN_dra.AddToInventory(c, m);
        }
        if(CurrentPreset==PresetId.Mobility) {
            m.WriteU8(0x80097964, 0x03);
            m.WriteU8(0x80097970, 0x03);
            m.WriteU8(0x80097971, 0x03);
            // This 32-bit write sets all four bytes from 0x80097968 to 0x8009796B to 0x03.
            m.WriteU32(0x80097968, 0x03030303);
            m.WriteU8(0x8009796C, 0x03);
            m.WriteU8(0x8003BEB3, 0x01);
            m.WriteU8(0x8003BEBC, 0x1f);
            m.WriteU8(0x8003BEBD, 0x1f);
        }
        if(CurrentPreset==PresetId.Recycler) {
            // Adds items 0x94 through 0x98, five calls in all, each with A1 set to zero.
            for(int i=0;i<5;i++) {
                c.A0=(uint)(0x94+i);
                c.A1=0x00;
                SoTN_dra.AddToInventory(c, m);
            }
        }

        c.Restore(ref ctx);
    }
    public static void DetectPreset(CpuContext c, IMemory m)
    {
        // Returns early when a preset is already stored, so detection happens only once.
        if(m.ReadU8(PresetMemoryOffset)!=0) return;
        if (PresetNameIs(c, m, "lycanthrope")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Lycanthrope);
        }
        if(PresetNameIs(c, m, "nimble")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Nimble);
        }
        // PresetNameIs treats a name that is exactly "nimble" as a match here too, because the
        // terminator stops the loop before the comparison. For "nimble", LastPresetStringLength is
        // 7 and the check fails. For "nimble-lite" it is 12, so NimbleLite overwrites Nimble.
        if(PresetNameIs(c, m, "nimble-lite") && LastPresetStringLength > 7) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.NimbleLite);
        }
        if(PresetNameIs(c, m, "warlock")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Warlock);
        }
        if(PresetNameIs(c, m, "expedition")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Expedition);
        }
        if(PresetNameIs(c, m, "bounty-hunter")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.BountyHunter);
        }
        if(PresetNameIs(c, m, "hitman")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Hitman);
        }
        if(PresetNameIs(c, m, "target-confirmed")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.TargetConfirmed);
        }
        if(PresetNameIs(c, m, "magic-mirror")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.MagicMirror);
        }
        if(PresetNameIs(c, m, "mobility")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Mobility);
        }
        if(PresetNameIs(c, m, "recycler")) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Recycler);
        }
        // Unknown is stored only when no name matched and the marker word is absent. With the
        // marker present the byte stays zero, and detection can run again on a later call.
        if(m.ReadU8(PresetMemoryOffset)==0 && m.ReadU32(0x801A78B4)!=0x75706E49) {
            m.WriteU8(PresetMemoryOffset, (byte)PresetId.Unknown);
        }
        // Any nonzero preset, including Unknown, turns on the bug fixes.
        if(m.ReadU8(PresetMemoryOffset)>0)
            QualityOfLife.BugFixes = true;
    }
}
