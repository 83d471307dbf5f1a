/*
 * These methods work on entity records and shared tables in a memory image, using a register
 * context. Arguments arrive in A0 and A1, results leave in V0, and every method that calls another
 * first saves RA, plus any S register it uses, in a frame cut from SP, then restores them before
 * returning. DestroyEntity runs an optional callback and then zeroes a record. DestroyEntityWeapon
 * and EntityWeaponAttack both send records into it. EntityWeaponAttack picks a 16-byte table row
 * from an entity field and either sets up the entity or destroys it. The small setters write
 * fields of a record reached through a pointer kept at a fixed global.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static class SoTN_w0_033 {

    /// <summary>
    /// Takes the record pointer in A0 and holds it in S0 so it survives the callback. Then it
    /// writes zero to 47 consecutive 32-bit words, which is 188 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // The 24-byte frame keeps S0 at +16 and RA at +20. Both are reloaded at the end.
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ps.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        // Only when the one-bit mask test on the word at offset 52 is nonzero: it calls a function
        // pointer read from a global table slot, passing the record's word at offset 100 in A0.
        if (c.V0 != 0u) {
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14412u);
            c.A0 = ps.ReadU32(c.S0 + 100u);
            c.RA = 2149035152u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        // V1 counts writes. After the write at A0+184, V1 becomes 47, the signed test 47 < 47
        // fails and the loop exits, so offsets 0 through 184 are cleared.
        while (true) {
            Interrupts.Poll(c, m);
            ps.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 + 4u;
        }
        // On return A0 points one word past the last cleared word.
        c.A0 = c.A0 + 4u;
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// A0 is an index into a table of 32-bit source pointers, hence the shift by 2. A global
    /// selector value picks a 768-byte destination block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.V1 = 2149056512u;
        c.V1 = ps.ReadU32(c.V1 - 21420u);
        c.A0 = c.A0 << 2;
        ps.WriteU32(c.SP + 24u, c.RA);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = ps.ReadU32(c.At - 21428u);
        // Multiplies the selector by 768 through (v*2+v)<<8. Selector 1 gives offset 768 from the
        // buffer base, and selector 0 gives offset 0.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400u;
        c.V1 = c.V1 - 4660u;
        // A null source pointer skips both the copy and the LoadImage call, leaving the buffer
        // unchanged.
        if (c.A1 == 0u) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 = c.A1 + 2u;
                c.A0 = c.A0 + 1u;
                ps.WriteU16(c.V1, (ushort)c.V0);
                // Stops after 384 halfwords, which is 768 bytes, the size of one block.
                c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 2u;
            }
            c.V1 = c.V1 + 2u;
            // Four halfwords 0, 241, 256 and 3 go at SP+16 and are passed to LoadImage in A0. A1
            // is the buffer base, not the block just written. If 256 and 3 are read as width and
            // height, that is 768 halfwords, twice the 384 copied, so it covers both blocks.
            c.V0 = 256u;
            ps.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 3u;
            ps.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = 241u;
            c.A0 = c.SP + 16u;
            c.A1 = 2147942400u;
            c.A1 = c.A1 - 4660u;
            ps.WriteU16(c.SP + 16u, (ushort)0);
            ps.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.RA = 2149035340u;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Stores A0 at offset 64 of the record the global points to. When the same selector used by
    /// LoadWeaponPalette is nonzero, the offset is 72 instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = ps.ReadU32(c.V1 - 14456u);
        c.V0 = 2149056512u;
        c.V0 = ps.ReadU32(c.V0 - 21420u);
        if (c.V0 == 0u) {
            c.V1 = c.V1 + 64u;
        } else {
            c.V1 = c.V1 + 64u;
            c.V1 = c.V1 + 8u;
        }
        ps.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same as SetSpriteBank1, but the offsets are 68 and 76.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = ps.ReadU32(c.V1 - 14456u);
        c.V0 = 2149056512u;
        c.V0 = ps.ReadU32(c.V0 - 21420u);
        if (c.V0 == 0u) {
            c.V1 = c.V1 + 68u;
        } else {
            c.V1 = c.V1 + 68u;
            c.V1 = c.V1 + 8u;
        }
        ps.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Stores the low byte of A0 at offset 172 of the pointed-to record and clears the halfwords at
    /// offsets 80 and 82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        ps.WriteU8(c.V0 + 172u, (byte)c.A0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        ps.WriteU16(c.V0 + 82u, (ushort)0);
        ps.WriteU16(c.V0 + 80u, (ushort)0);
    }

    /// <summary>
    /// Moves the signed word at offset 8 toward zero by A0, stopping at zero. For example, -5 with
    /// A0 = 3 gives -2, while -2 with A0 = 3 would give 1, which crosses zero, so 0 is stored
    /// instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V0 = ps.ReadU32(c.V1 + 8u);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                ps.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            ps.WriteU32(c.V1 + 8u, c.V0);
            ps.WriteU32(c.V1 + 8u, 0u);
            return;
        }
        // Non-negative path: 5 with A0 = 3 stores 2, while 2 with A0 = 3 would give -1, so 0 is
        // stored instead.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            ps.WriteU32(c.V1 + 8u, c.V0);
            return;
        }
        ps.WriteU32(c.V1 + 8u, c.V0);
        ps.WriteU32(c.V1 + 8u, 0u);
    }

    /// <summary>
    /// Same clamped move toward zero as DecelerateX, applied to the word at offset 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V0 = ps.ReadU32(c.V1 + 12u);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                ps.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            ps.WriteU32(c.V1 + 12u, c.V0);
            ps.WriteU32(c.V1 + 12u, 0u);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            ps.WriteU32(c.V1 + 12u, c.V0);
            return;
        }
        ps.WriteU32(c.V1 + 12u, c.V0);
        ps.WriteU32(c.V1 + 12u, 0u);
    }

    /// <summary>
    /// Writes A0 to offset 8, the field DecelerateX adjusts. It negates A0 first when the halfword
    /// at offset 20 equals 1, so A0 = 5 is stored as -5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = ps.ReadU32(c.A1 - 15432u);
        c.V1 = ps.ReadU16(c.A1 + 20u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 0u - c.A0;
        }
        ps.WriteU32(c.A1 + 8u, c.A0);
    }

    /// <summary>
    /// A0 selects a mode. For 0, the record at a fixed global address is destroyed, and the flag
    /// test below is skipped because S0 is not 1. For 1, that same record is destroyed only if the
    /// global halfword flag is nonzero, and the flag is then cleared. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0u) {
            ps.WriteU32(c.SP + 20u, c.RA);
        } else {
            ps.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 16280u;
            c.RA = 2149035696u;
            DestroyEntity_w0_033(c, m);
        }
        c.V0 = 1u;
        if (c.S0 == c.V0) {
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12136u;
            c.V0 = ps.ReadU16(c.S0);
            if (c.V0 != 0u) {
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 16280u;
                c.RA = 2149035748u;
                DestroyEntity_w0_033(c, m);
                // The flag is cleared only after the destroy, so a nonzero flag always leads to
                // exactly one destroy.
                ps.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// A0 is the entity, kept in S0, and A1 is a mode, kept in S1. A table function fills a buffer
    /// at SP+16. Its arguments are the global selector in A0, the buffer in A1 and the entity's
    /// sign-extended halfword at offset 174 in A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 88u;
        ps.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512u;
        c.A0 = ps.ReadU32(c.A0 - 21420u);
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14384u);
        ps.WriteU32(c.SP + 76u, c.S1);
        c.S1 = c.A1;
        ps.WriteU32(c.SP + 80u, c.RA);
        c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174u);
        c.A1 = c.SP + 16u;
        c.RA = 2149035824u;
        Dispatcher.Call(c, m, c.V0);
        // A negative mode copies nothing. Modes 0 and 1 copy seven fields and then call another
        // table function with the entity. Mode 2 copies only the halfword for offset 64, and modes
        // above 2 copy nothing.
        if ((int)c.S1 < 0) {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2u;
                c.V0 = ps.ReadU16(c.SP + 24u);
                // Mapping from buffer to entity: +24 to 64, +28 to 66, +56 to 60, the byte at +42
                // to 73, +54 to 88, +58 to 106, and +64 to 50.
                ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 28u);
                ps.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 56u);
                ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.SP + 42u);
                ps.WriteU8(c.S0 + 73u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.SP + 54u);
                ps.WriteU16(c.S0 + 88u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 58u);
                ps.WriteU16(c.S0 + 106u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 64u);
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14332u);
                c.A0 = c.S0;
                c.RA = 2149035960u;
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 2u;
                if (c.S1 == c.V0) {
                    c.V0 = ps.ReadU16(c.SP + 24u);
                    ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
                }
            }
        }
        // Runs for every mode. When the halfword at offset 60 equals 4, offset 64 is forced to 255
        // after any copy. In modes 0 and 1, offset 60 has just been copied from buffer+56.
        c.V1 = ps.ReadU16(c.S0 + 60u);
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            c.V0 = 255u;
        } else {
            c.V0 = 255u;
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 80u);
        c.S1 = ps.ReadU32(c.SP + 76u);
        c.S0 = ps.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// A0 is the entity, kept in S1. keepEntity starts false, so failing any gate below ends in
    /// DestroyEntity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_033(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        bool keepEntity = false;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 13272u);
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 24u, c.S2);
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.S1, c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 13276u);
        ps.WriteU32(c.S1 + 4u, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 48u);
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 13292u);
        // Shifting right by 4 and masking with 2032 (127*16) gives a 16-byte row offset from 0 to
        // 2032. A field value of 512 gives 32, which is the third row.
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 2032u;
        ps.WriteU16(c.S1 + 20u, (ushort)c.V1);
        c.V1 = 2149056512u;
        c.V1 = c.V1 - 21444u;
        c.S2 = c.V0 + c.V1;
        c.A0 = 2147942400u;
        c.A0 = ps.ReadU8(c.A0 + 13444u);
        c.V1 = ps.ReadU8(c.S2 + 12u);
        // Continues only when row[12] <= the global byte < row[12]+7. The lower bound uses an
        // unsigned compare and the upper bound a signed one. With row[12] = 10, the accepted
        // values are 10 to 16.
        c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.V1 + 7u;
        } else {
            c.V0 = c.V1 + 7u;
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 12134u);
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU16(c.S1 + 44u);
                    // Setup runs only while the halfword at offset 44 is 0, and the increment at
                    // the end of the block prevents a rerun. DestroyEntity clears offset 44 along
                    // with the rest of the record, so a reused record is set up again.
                    if (c.V0 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 24512u;
                        c.RA = 2149036204u;
                        Dispatcher.Call(c, m, 2149035356u);
                        c.V1 = 2149056512u;
                        c.V1 = ps.ReadU32(c.V1 - 21420u);
                        c.V0 = 4294934544u;
                        ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                        c.V0 = 272u;
                        ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        c.V0 = 100u;
                        // With a nonzero selector, offset 84 gains 2, offset 90 goes from 100 to
                        // 102, and offset 22 goes from 272 to 296, before row halfword +8 is added
                        // to offset 22.
                        if (c.V1 == 0u) {
                            ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                        } else {
                            ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.S1 + 84u);
                            c.V1 = ps.ReadU16(c.S1 + 90u);
                            c.V0 = c.V0 + 2u;
                            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                            c.V0 = ps.ReadU16(c.S1 + 22u);
                            c.V1 = c.V1 + 2u;
                            ps.WriteU16(c.S1 + 90u, (ushort)c.V1);
                            c.V0 = c.V0 + 24u;
                            ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.V1 = ps.ReadU16(c.S1 + 22u);
                        c.A1 = ps.ReadU16(c.S2 + 8u);
                        c.V0 = 393216u;
                        ps.WriteU32(c.S1 + 52u, c.V0);
                        c.V1 = c.V1 + c.A1;
                        ps.WriteU16(c.S1 + 22u, (ushort)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = ps.ReadU16(c.V0 + 13308u);
                        c.A1 = 0u;
                        c.V0 = c.V0 - 2u;
                        ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                        c.RA = 2149036328u;
                        Dispatcher.Call(c, m, 2149035772u);
                        c.V0 = ps.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    }
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU8(c.V0 + 13444u);
                    c.V1 = ps.ReadU8(c.S2 + 12u);
                    c.V0 = c.V0 - c.V1;
                    // Stores the global byte minus row[12]. Because of the range check, this is 0
                    // to 6: a global of 13 with row[12] = 10 stores 3.
                    ps.WriteU8(c.S1 + 172u, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13354u);
                    c.V0 = 1u;
                    // The table function receives row halfword +10 only when the global halfword
                    // at +13354 is 1 and the one at +13352 equals row byte +13.
                    if (c.V1 != c.V0) {
                        c.V1 = 65536u;
                    } else {
                        c.V1 = 65536u;
                        c.V1 = 2147942400u;
                        c.V1 = ps.ReadU16(c.V1 + 13352u);
                        c.V0 = ps.ReadU8(c.S2 + 13u);
                        if (c.V1 != c.V0) {
                            c.V1 = 65536u;
                        } else {
                            c.V1 = 65536u;
                            c.A0 = ps.ReadU16(c.S2 + 10u);
                            c.V0 = 2147745792u;
                            c.V0 = ps.ReadU32(c.V0 - 14372u);
                            c.RA = 2149036436u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V1 = 65536u;
                        }
                    }
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU32(c.V0 + 13352u);
                    // The constant is 65536|12 = 65548. The 32-bit word read here overlaps the two
                    // halfwords tested above. On a match, the same table function is called twice:
                    // first with row halfword +10, then with 1547.
                    c.V1 = c.V1 | 12u;
                    if (c.V0 == c.V1) {
                        c.S0 = 2147745792u;
                        c.S0 = c.S0 - 14372u;
                        c.A0 = ps.ReadU16(c.S2 + 10u);
                        c.V0 = ps.ReadU32(c.S0);
                        c.RA = 2149036488u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ps.ReadU32(c.S0);
                        c.A0 = 1547u;
                        c.RA = 2149036504u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.A0 = ps.ReadU32(c.S2 + 4u);
                    c.A1 = ps.ReadU32(c.S2);
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14316u);
                    c.RA = 2149036532u;
                    Dispatcher.Call(c, m, c.V0);
                    // The entity is kept only when the last table call returns a non-negative
                    // signed V0. It is called with row word +4 in A0 and row word +0 in A1.
                    if ((int)c.V0 >= 0) {
                        keepEntity = true;
                    }
                }
            }
        }
        if (!keepEntity) {
            c.A0 = c.S1;
            c.RA = 2149036548u;
            DestroyEntity_w0_033(c, m);
        } else {
            // A kept entity then takes three values from the global block: a byte into offset 25,
            // and halfwords into offsets 28 and 34.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU8(c.V0 + 13297u);
            ps.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13300u);
            ps.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13306u);
            ps.WriteU16(c.S1 + 34u, (ushort)c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// This method and the other empty ones below have no body, so calling them changes neither
    /// registers nor memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_033(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Only sets V0 to 33, and touches no memory or stack.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_033(CpuContext c, IMemory m) {
        c.V0 = 33u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_033(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_033(CpuContext c, IMemory m) {
    }
}
