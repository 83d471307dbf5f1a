/*
 * Runs weapon 46's routines on an emulated register set (CpuContext) and a PSMemory view of
 * memory. Arguments arrive in A0–A2 and results leave in V0, and methods that call others first
 * save RA and the S registers they use below SP and restore them before returning. The two drawing
 * routines use a counter at entity offset 44 to pick their phase. They allocate linked 52-byte
 * records through a function read from a global word, store the record index at entity offset 100,
 * and end through DestroyEntity, which hands that index back and clears the entity. Every loop
 * calls Interrupts.Poll once per pass, and several exported entry points have empty bodies.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

/// <summary>
/// Holds no fields, so all state is either in CpuContext registers or in emulated memory reached
/// through fixed global words.
/// </summary>
public static class SoTN_w0_046
{
    /// <summary>
    /// Releases an entity's record set when flag bit 8388608 (bit 23) of its word at +52 is set,
    /// then zeroes the entity block. A0 holds the entity pointer and S0 keeps it across the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_046(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory object is not a PSMemory; every
        // method here relies on it.
        var mem = (PSMemory)m;
        // 24-byte frame with S0 saved at SP+16 and RA at SP+20; both are reloaded at the end, so
        // callers see S0 unchanged.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Both drawing routines store 8781824 at +52, and that value contains bit 8388608, so
        // destroying their entities always takes the release branch.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            // The release function comes from a fixed global word and gets the record index from
            // +100. RA is loaded with a fixed value before every call here, while the C# call
            // itself brings control back.
            c.V0 = unchecked((uint)-2147221504);
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 2149035164;
            Dispatcher.Call(c, m, c.V0);
        }
        // Clears 47 words: V1 runs 0..46, the 47th store makes V1 = 47, and 47 < 47 fails. That is
        // 47×4 = 188 bytes, and it includes +52, so a second DestroyEntity on the same block skips
        // the release call.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4;
        } while (true);
        // After the loop A0 points at entity+188, one word past the cleared area.
        c.A0 = c.A0 + 4;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies a 768-byte block of 16-bit entries into a buffer half chosen by the slot word, then
    /// uploads the whole buffer through LoadImage. A0 selects the source pointer; a zero source
    /// pointer skips both the copy and the upload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = unchecked((uint)-2145910784);
        // This global slot word is also read by both SetSpriteBank methods, SetWeaponProperties
        // and EntityWeaponAttack; it selects which half of shared areas this weapon writes.
        c.V1 = mem.ReadU32(c.V1 - 21408);
        // A0 is scaled by 4 to index a table of 32-bit source pointers.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = unchecked((uint)-2145910784);
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 21424);
        // Destination offset is slot×3×256 = slot×768 bytes, e.g. slot 1 lands 768 bytes past the
        // buffer base and slot 0 at the base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = unchecked((uint)-2147024896);
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copies 384 halfwords (768 bytes); A0 counts 1..384 and the loop ends when 384 < 384
            // fails.
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)(((int)c.A0 < 384) ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 2;
            } while (true);
            c.V1 = c.V1 + 2;
            // Four halfwords 0, 241, 256, 3 are built at SP+16..SP+22 and passed in A0. A1 is the
            // buffer base, not the slot half, so 256×3 = 768 entries = 1536 bytes are uploaded,
            // covering both 768-byte halves.
            c.V0 = 256;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 241;
            c.A0 = c.SP + 16;
            c.A1 = unchecked((uint)-2147024896);
            c.A1 = c.A1 - 4660;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 2149035352;
            SoTN_main.LoadImage(c, m);
        }
        // Shared exit for both branches; RA was saved before the branch, so the zero-pointer path
        // restores it too.
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Stores A0 as a word at +64 of a structure whose pointer is in a global word, or at +72 when
    /// the slot word is nonzero; no frame and no calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = unchecked((uint)-2147221504);
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = unchecked((uint)-2145910784);
        c.V0 = mem.ReadU32(c.V0 - 21408);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 64;
        } else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same pattern as SetSpriteBank1 with offsets +68 for slot 0 and +76 otherwise, so the two
    /// banks and two slots never share a word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = unchecked((uint)-2147221504);
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = unchecked((uint)-2145910784);
        c.V0 = mem.ReadU32(c.V0 - 21408);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 68;
        } else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Writes the low byte of A0 to +172 of the entity whose pointer is in a global word, e.g. A0 =
    /// 261 stores 5, then zeroes the halfwords at +82 and +80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = unchecked((uint)-2147024896);
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU8(c.V0 + 172, (byte)(c.A0));
        c.V0 = unchecked((uint)-2147024896);
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.V0 + 82, (ushort)0);
        mem.WriteU16(c.V0 + 80, (ushort)0);
    }

    /// <summary>
    /// Moves the signed word at +8 of the globally pointed entity toward zero by A0 without
    /// crossing it. With A0 = 100: -300 becomes -200, -50 becomes 0, 30 becomes 0, and 250 becomes
    /// 150. A starting value of 0 takes the non-negative branch and stays 0 for any A0 ≥ 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = unchecked((uint)-2147024896);
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        // For a negative value A0 is added; results that stay ≤ 0 are stored as they are.
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            } else {
                // Crossing above zero first stores the sum, then overwrites it, so the field ends
                // at 0.
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
                return;
            }
        } else {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            } else {
                // Crossing below zero ends the same way, with 0 as the final stored value.
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
                return;
            }
        }
    }

    /// <summary>
    /// Same clamped step toward zero as DecelerateX, applied to the word at +12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = unchecked((uint)-2147024896);
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            } else {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
                return;
            }
        } else {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            } else {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
                return;
            }
        }
    }

    /// <summary>
    /// Stores A0 into the word at +8 of the globally pointed entity, negated when its halfword at
    /// +20 equals 1, e.g. A0 = 2048 with +20 = 1 stores -2048.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = unchecked((uint)-2147024896);
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = (uint)(0 - c.A0);
        }
        mem.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// A0 = 0 destroys the entity block at a fixed global address. A0 = 1 destroys that block only
    /// while a global halfword flag is nonzero, then clears the flag. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // RA is saved on both paths so the shared epilogue can restore it.
        if (c.S0 != 0) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            // The fixed block is passed to DestroyEntity, which clears 188 bytes from that
            // address.
            c.A0 = unchecked((uint)-2147024896);
            c.A0 = c.A0 + 16280;
            c.RA = 2149035708;
            DestroyEntity_w0_046(c, m);
        }
        c.V0 = 1;
        // This test relies on DestroyEntity restoring S0 from its own frame, so S0 still holds the
        // original A0 here.
        if (c.S0 == c.V0) {
            c.S0 = unchecked((uint)-2147024896);
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != 0) {
                c.A0 = unchecked((uint)-2147024896);
                c.A0 = c.A0 + 16280;
                c.RA = 2149035760;
                DestroyEntity_w0_046(c, m);
                // Clearing the flag makes a repeated call with A0 = 1 do nothing until something
                // sets the flag again.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Calls a global function with A0 = slot word, A1 = a stack buffer and A2 = the signed
    /// halfword at entity+174, then copies fields from that buffer into the entity (A0) according
    /// to the mode in A1. At the end, entity+60 equal to 4 forces entity+64 to 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 88-byte frame: the buffer occupies SP+16..SP+71 and S0, S1 and RA are saved at SP+72,
        // +76 and +80.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = unchecked((uint)-2145910784);
        c.A0 = mem.ReadU32(c.A0 - 21408);
        c.V0 = unchecked((uint)-2147221504);
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        // The halfword is sign-extended, e.g. 65535 is passed as -1.
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 2149035836;
        Dispatcher.Call(c, m, c.V0);
        // Mode dispatch: negative copies nothing, 0 and 1 copy all fields and make a second call,
        // 2 copies only buffer+8, and 3 or more copies nothing.
        if ((int)c.S1 < 0) {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                if (c.S1 != c.V0) goto label_L1;
                goto label_L0;
            }
            // Buffer offsets relative to SP+16: +8→+64, +12→+66, +40→+60, byte +26→+73, +38→+88,
            // +42→+106, +48→+50.
            c.V0 = mem.ReadU16(c.SP + 24);
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 28);
            mem.WriteU16(c.S0 + 66, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 56);
            mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.SP + 42);
            mem.WriteU8(c.S0 + 73, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 54);
            mem.WriteU16(c.S0 + 88, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 58);
            mem.WriteU16(c.S0 + 106, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 64);
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            // The second global function gets only the entity pointer, after all copies are done.
            c.V0 = unchecked((uint)-2147221504);
            c.V0 = mem.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 2149035972;
            Dispatcher.Call(c, m, c.V0);
            goto label_L1;
            // Mode 2 copies just buffer+8 into +64.
            label_L0:
            c.V0 = mem.ReadU16(c.SP + 24);
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
        }
        // Runs for every mode and after the copies, so a +60 of 4 overrides whatever +64 received.
        label_L1:
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.V0 = 255;
        } else {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Updates the weapon entity in A0 once per call. With step +44 at 0, setup allocates one
    /// 52-byte record, fills its fixed bytes and stores offsets, angle and radius. Every call then
    /// steps the +126 counter, writes a table value into the record and places its four corner
    /// points on a circle. When +126 reaches 9, or allocation fails, the entity is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 48-byte frame saving S0–S6 at SP+16..SP+40 and RA at SP+44.
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // S4 is the low 7 bits of byte +49; zero versus nonzero chooses extra setup and per-frame
        // calls below.
        c.V0 = mem.ReadU8(c.S1 + 49);
        c.V1 = unchecked((uint)-2145910784);
        c.V1 = mem.ReadU32(c.V1 - 21408);
        // A nonzero slot word gives S2 = 128 (ORed into record bytes) and S5 = 24 (added to the
        // +14 value); slot 0 uses 0 for both.
        if (c.V1 == 0) {
            c.S4 = c.V0 & 127;
        } else {
            c.S4 = c.V0 & 127;
            c.S2 = 128;
            c.S5 = 24;
            goto label_L0;
        }
        c.S5 = 0;
        c.S2 = 0;
        label_L0:
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = unchecked((uint)-2145910784);
        c.V1 = c.V1 - 21800;
        // Step 0 means setup has not run yet; setup ends by raising +44 to 1.
        c.A0 = mem.ReadU16(c.S1 + 44);
        if (c.A0 != 0) {
            c.S3 = c.V0 + c.V1;
        } else {
            c.S3 = c.V0 + c.V1;
            // Copies two words from globals into +0 and +4 and a global halfword into +20; +20
            // later decides mirroring.
            c.V0 = unchecked((uint)-2147024896);
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S1, c.V0);
            c.V0 = unchecked((uint)-2147024896);
            c.V0 = mem.ReadU32(c.V0 + 13276);
            mem.WriteU32(c.S1 + 4, c.V0);
            c.V0 = unchecked((uint)-2147024896);
            c.V0 = mem.ReadU16(c.V0 + 13292);
            c.A0 = 4;
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            // Allocator called with A0 = 4, A1 = 1; its result is cut to 16 bits and
            // sign-extended, so 65535 compares equal to uint.MaxValue and jumps to destruction.
            c.V0 = unchecked((uint)-2147221504);
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149036224;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.V1 == c.V0) {
                mem.WriteU32(c.S1 + 100, c.V1);
                goto label_L4;
            } else {
                mem.WriteU32(c.S1 + 100, c.V1);
                // Record address = index×52 + base via ((3i)×4 + i)×4, e.g. index 2 gives byte
                // 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = unchecked((uint)-2146959360);
                c.V1 = c.V1 + 28652;
                // Row+0 zero puts 64 in bytes +48/+24 and 0 in +36/+12; nonzero swaps them.
                c.A0 = (uint)(short)mem.ReadU16(c.S3);
                if (c.A0 == 0) {
                    c.S0 = c.V0 + c.V1;
                } else {
                    c.S0 = c.V0 + c.V1;
                    c.V0 = 64;
                    mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 48, (byte)(0));
                    mem.WriteU8(c.S0 + 24, (byte)(0));
                    goto label_L1;
                }
                c.V0 = 64;
                mem.WriteU8(c.S0 + 36, (byte)(0));
                mem.WriteU8(c.S0 + 12, (byte)(0));
                mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                label_L1:
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
                if (c.V0 == 0) {
                    c.V0 = c.S2 | 64;
                } else {
                    c.V0 = c.S2 | 64;
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 49, (byte)(c.S2));
                    mem.WriteU8(c.S0 + 37, (byte)(c.S2));
                    goto label_L2;
                }
                mem.WriteU8(c.S0 + 25, (byte)(c.S2));
                mem.WriteU8(c.S0 + 13, (byte)(c.S2));
                mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                label_L2:
                c.V0 = mem.ReadU8(c.S3 + 10);
                mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.S3 + 11);
                mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                c.V1 = mem.ReadU8(c.S3 + 12);
                // Fixed fields: +26 gets 25, +50 gets 821, and +38 gets a global halfword plus 2.
                c.V0 = 25;
                mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                mem.WriteU8(c.S0 + 42, (byte)(c.V1));
                mem.WriteU8(c.S0 + 30, (byte)(c.V1));
                mem.WriteU8(c.S0 + 18, (byte)(c.V1));
                mem.WriteU8(c.S0 + 6, (byte)(c.V1));
                c.V0 = unchecked((uint)-2147024896);
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V1 = 821;
                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                // Entity flags become 8781824, which includes the bit DestroyEntity tests before
                // releasing the record.
                c.V0 = 8781824;
                // S4 is at most 127, so masking leaves it unchanged; S0 keeps this value for the
                // two later tests.
                c.S0 = c.S4 & 65535;
                if (c.S0 != 0) {
                    mem.WriteU32(c.S1 + 52, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 52, c.V0);
                    c.A0 = c.S1;
                    c.A1 = 0;
                    c.RA = 2149036512;
                    // Only when S4 is zero: SetWeaponProperties in mode 0, then +70 = 15, +71 = 20
                    // and +18 = -5.
                    SetWeaponProperties_w0_046(c, m);
                    c.V0 = 15;
                    mem.WriteU8(c.S1 + 70, (byte)(c.V0));
                    c.V0 = 20;
                    mem.WriteU8(c.S1 + 71, (byte)(c.V0));
                    c.V0 = unchecked((uint)-5);
                    mem.WriteU16(c.S1 + 18, (ushort)(c.V0));
                }
                // Horizontal offset +130 is 20, or -20 when the facing halfword +20 is nonzero.
                c.V1 = mem.ReadU16(c.S1 + 20);
                c.V0 = 20;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
                    c.V0 = unchecked((uint)-20);
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
                }
                // Vertical offset +128 is -5, or 11 when bit 32 of a global word is set.
                c.V0 = unchecked((uint)-5);
                mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
                c.V0 = unchecked((uint)-2147024896);
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & 32;
                if (c.V0 == 0) {
                    c.A0 = 1;
                } else {
                    c.A0 = 1;
                    c.V0 = 11;
                    mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
                }
                // The offsets are added once to positions +2 and +6, with 16-bit wraparound on
                // store.
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.A1 = mem.ReadU16(c.S1 + 130);
                c.V1 = mem.ReadU16(c.S1 + 6);
                c.A2 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + c.A1;
                c.V1 = c.V1 + c.A2;
                mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 6, (ushort)(c.V1));
                c.RA = 2149036636;
                // A0 is 1 here on both earlier paths.
                Dispatcher.Call(c, m, 2149035672);
                // +132 is reset to 0; the call with A0 = 1546 happens only when S4 is zero.
                if (c.S0 != 0) {
                    mem.WriteU16(c.S1 + 132, (ushort)0);
                } else {
                    mem.WriteU16(c.S1 + 132, (ushort)0);
                    c.V0 = unchecked((uint)-2147221504);
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1546;
                    c.RA = 2149036664;
                    Dispatcher.Call(c, m, c.V0);
                }
                // Angle base +30 comes from row+8 and radius +124 from row+6, counter +126 starts
                // at 0, and a global halfword is set to 4.
                c.V0 = mem.ReadU16(c.S3 + 8);
                mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S3 + 6);
                mem.WriteU16(c.S1 + 126, (ushort)0);
                mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
                c.V0 = 4;
                c.At = unchecked((uint)-2147024896);
                mem.WriteU16(c.At + 12050, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            }
        }
        // Per-call triggers run only when S4 is zero.
        if (c.S4 != 0) {
            c.V0 = 3;
        } else {
            c.V0 = 3;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 126);
            if (c.V1 != c.V0) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                // A1 = 65586 + (slot+1)×4096, e.g. slot 0 gives 69682, passed with A0 = entity and
                // A2 = 0 when counter +126 is 3.
                c.V0 = 65536;
                c.V0 = c.V0 | 50;
                c.A0 = c.S1;
                c.A2 = 0;
                c.A1 = unchecked((uint)-2145910784);
                c.A1 = mem.ReadU32(c.A1 - 21408);
                c.V1 = unchecked((uint)-2147221504);
                c.V1 = mem.ReadU32(c.V1 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 + c.V0;
                c.RA = 2149036788;
                Dispatcher.Call(c, m, c.V1);
                // +126 is reloaded after the call because the callee could change it.
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 126);
                c.V0 = 6;
            }
            if (c.V1 != c.V0) {
                c.V0 = 131072;
            } else {
                // When +126 is 6 the same function gets A1 = 131122 + (slot+1)×4096.
                c.V0 = 131072;
                c.V0 = c.V0 | 50;
                c.A0 = c.S1;
                c.A2 = 0;
                c.A1 = unchecked((uint)-2145910784);
                c.A1 = mem.ReadU32(c.A1 - 21408);
                c.V1 = unchecked((uint)-2147221504);
                c.V1 = mem.ReadU32(c.V1 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 + c.V0;
                c.RA = 2149036848;
                Dispatcher.Call(c, m, c.V1);
            }
            // +132 counts calls from 0 and is incremented before the test, so the call with 1546,
            // 80, 0 happens on the 8th counted update.
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) {
                c.A0 = 1546;
            } else {
                c.A0 = 1546;
                c.A1 = 80;
                c.V0 = unchecked((uint)-2147221504);
                c.V0 = mem.ReadU32(c.V0 - 14248);
                c.A2 = 0;
                c.RA = 2149036904;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Record+14 gets S5 plus a halfword from one of two tables indexed by +126×2; row+4
        // chooses the table.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 4);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = unchecked((uint)-2146959360);
        c.V1 = c.V1 + 28652;
        if (c.A0 == 0) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 << 1;
            c.At = unchecked((uint)-2145910784);
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At - 21820);
            c.V0 = c.S5 + c.V0;
            goto label_L3;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 << 1;
        c.At = unchecked((uint)-2145910784);
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At - 21840);
        c.V0 = c.S5 + c.V0;
        label_L3:
        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
        // Counter trace: values 0..7 become 1..8 and go on to drawing; 8 becomes 9 and destroys
        // the entity, so corners are drawn 8 times.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 9) ? 1 : 0);
        if (c.V0 != 0) goto label_L5;
        // Also reached directly from setup when allocation returned -1.
        label_L4:
        c.A0 = c.S1;
        c.RA = 2149037060;
        DestroyEntity_w0_046(c, m);
        goto label_L10;
        label_L5:
        c.S3 = mem.ReadU16(c.S1 + 30);
        c.V1 = unchecked((uint)-2147024896);
        c.V1 = mem.ReadU16(c.V1 + 13274);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.S5 = mem.ReadU16(c.S1 + 124);
        c.A0 = c.S3 + 1536;
        c.S2 = c.V1 + c.V0;
        c.V0 = unchecked((uint)-2147024896);
        c.V0 = mem.ReadU16(c.V0 + 13278);
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.S3 = c.A0;
        c.V0 = c.V0 + c.V1;
        c.S6 = c.V0;
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            // S4 keeps cx because S2 is reused below for the sign-extended radius.
            c.S4 = c.S2;
        } else {
            c.S4 = c.S2;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149037148;
            // Offset = ((rcos(θ) >> 4) × radius) >> 8; e.g. rcos 4096 and radius 32 give 256×32 =
            // 8192 >> 8 = 32. Nonzero +20 subtracts it, mirroring x.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.S5 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            { var __p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S2 - c.V0;
            goto label_L6;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037192;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        { var __p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S2 + c.V0;
        label_L6:
        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037236;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        // Second corner (+20,+22) uses θ−1024.
        c.A0 = c.S3 - 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149037300;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            goto label_L7;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037336;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
        label_L7:
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037372;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        // Third angle is θ−3072, written to (+32,+34).
        c.A0 = c.S3 - 2048;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149037436;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            goto label_L8;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037472;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
        label_L8:
        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037508;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        // Fourth angle is θ−2048, written to (+44,+46), so all four corners are 1024 units apart.
        c.A0 = c.S3 + 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
        } else {
            c.S3 = c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149037572;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            goto label_L9;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037608;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        { var __p = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
        label_L9:
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149037644;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        { var __p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
        // Shared exit for the destroy path and for drawing.
        label_L10:
        c.RA = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }

    /// <summary>
    /// Runs a ring effect on entity A0 through phases in +44: 0 sets up 32 linked records and
    /// parameters, 1 grows the end angle, and 2 fades the scale and pushes the start angle. Values
    /// above 2 only redraw. Each call first pins the entity position to global coordinates and,
    /// unless destroyed, rebuilds all 32 records' colours and corners.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 112-byte frame; S0–S7, FP and RA live at SP+72..SP+108. SP+16, +24, +32, +40 and +48
        // hold the variant mask, centre x, angle step, start angle and scale.
        c.SP = c.SP - 112;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = unchecked((uint)-2147024896);
        c.S0 = c.S0 + 13274;
        mem.WriteU32(c.SP + 108, c.RA);
        mem.WriteU32(c.SP + 104, c.FP);
        mem.WriteU32(c.SP + 100, c.S7);
        mem.WriteU32(c.SP + 96, c.S6);
        mem.WriteU32(c.SP + 92, c.S5);
        mem.WriteU32(c.SP + 88, c.S4);
        mem.WriteU32(c.SP + 84, c.S3);
        mem.WriteU32(c.SP + 80, c.S2);
        mem.WriteU32(c.SP + 76, c.S1);
        // Position +2/+6 is copied from two global halfwords on every call, before any phase
        // logic.
        c.V0 = mem.ReadU16(c.S0);
        c.S3 = c.A0;
        mem.WriteU16(c.S3 + 2, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S3 + 48);
        c.V1 = unchecked((uint)-2147024896);
        c.V1 = mem.ReadU16(c.V1 + 13278);
        // Mask 32512 of +48 is kept at SP+16; zero versus nonzero selects +70/+71 values and the
        // colour/table variant.
        c.V0 = c.V0 & 32512;
        mem.WriteU16(c.SP + 16, (ushort)(c.V0));
        mem.WriteU16(c.S3 + 6, (ushort)(c.V1));
        // Phase 1 falls through to the growth code; 0 goes to setup, 2 to fade, and negatives or
        // values above 2 straight to drawing.
        c.V1 = mem.ReadU16(c.S3 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 3;
                    goto label_L0;
                }
                c.A0 = 3;
                goto label_L5;
            }
            c.V0 = 2;
            if (c.V1 != c.V0) goto label_L5;
            goto label_L3;
            label_L0:
            c.V0 = unchecked((uint)-2147221504);
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 32;
            c.RA = 2149037888;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S3 + 100, c.V0);
                goto label_L4;
            }
            mem.WriteU32(c.S3 + 100, c.V0);
            // Each of the 32 records gets +50 = 821 and +38 = global halfword + 4, and the loop
            // follows the link in each record's first word.
            c.S5 = 0;
            c.A1 = 821;
            c.A0 = c.S0 + 34;
            c.V1 = mem.ReadU32(c.S3 + 100);
            c.V0 = 8781824;
            mem.WriteU32(c.S3 + 52, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = unchecked((uint)-2146959360);
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 50, (ushort)(c.A1));
                c.V0 = mem.ReadU16(c.A0);
                c.S5 = c.S5 + 1;
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
                c.V0 = (uint)(((int)c.S5 < 32) ? 1 : 0);
                c.S1 = mem.ReadU32(c.S1);
            } while (c.V0 != 0);
            // SetWeaponProperties in mode 0, then the fixed-address routine with A0 = 1.
            c.A0 = c.S3;
            c.A1 = 0;
            c.RA = 2149038012;
            SetWeaponProperties_w0_046(c, m);
            c.A0 = 1;
            c.RA = 2149038020;
            Dispatcher.Call(c, m, 2149035672);
            c.V0 = unchecked((uint)-2147024896);
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 32;
            // Bit 32 of a global word set: both angles -512, end limit 640, radius 46, growth 128,
            // offsets (+32,+34) = (-32,4), +16 = 11, +18 = 2.
            if (c.V0 == 0) {
                c.V0 = unchecked((uint)-512);
            } else {
                c.V0 = unchecked((uint)-512);
                mem.WriteU32(c.S3 + 124, c.V0);
                mem.WriteU32(c.S3 + 148, c.V0);
                c.V0 = 640;
                mem.WriteU32(c.S3 + 144, c.V0);
                c.V0 = 46;
                mem.WriteU32(c.S3 + 128, c.V0);
                c.V0 = 128;
                mem.WriteU32(c.S3 + 132, c.V0);
                c.V0 = unchecked((uint)-32);
                mem.WriteU16(c.S3 + 32, (ushort)(c.V0));
                c.V0 = 4;
                mem.WriteU16(c.S3 + 34, (ushort)(c.V0));
                c.V0 = 11;
                mem.WriteU16(c.S3 + 16, (ushort)(c.V0));
                c.V0 = 2;
                mem.WriteU16(c.S3 + 18, (ushort)(c.V0));
                // Nonzero mask gives +70/+71 = 12/28, zero gives 8/24.
                c.A3 = mem.ReadU16(c.SP + 16);
                if (c.A3 != 0) {
                    c.V0 = 12;
                    mem.WriteU8(c.S3 + 70, (byte)(c.V0));
                    c.V0 = 28;
                    goto label_L1;
                }
                c.V0 = 8;
                mem.WriteU8(c.S3 + 70, (byte)(c.V0));
                c.V0 = 24;
                goto label_L1;
            }
            // Bit clear: both angles -1280, limit 1792, radius 19, growth 512, offsets (0,-16),
            // +16 = 8, +18 = -19; +70/+71 are 19/26 or 16/22.
            c.V0 = unchecked((uint)-1280);
            mem.WriteU32(c.S3 + 124, c.V0);
            mem.WriteU32(c.S3 + 148, c.V0);
            c.V0 = 1792;
            mem.WriteU32(c.S3 + 144, c.V0);
            c.V0 = 19;
            mem.WriteU32(c.S3 + 128, c.V0);
            c.V0 = 512;
            mem.WriteU32(c.S3 + 132, c.V0);
            c.V0 = unchecked((uint)-16);
            mem.WriteU16(c.S3 + 34, (ushort)(c.V0));
            c.V0 = 8;
            mem.WriteU16(c.S3 + 16, (ushort)(c.V0));
            c.V0 = unchecked((uint)-19);
            mem.WriteU16(c.S3 + 32, (ushort)0);
            mem.WriteU16(c.S3 + 18, (ushort)(c.V0));
            c.A3 = mem.ReadU16(c.SP + 16);
            if (c.A3 == 0) {
                c.V0 = 19;
            } else {
                c.V0 = 19;
                mem.WriteU8(c.S3 + 70, (byte)(c.V0));
                c.V0 = 26;
                goto label_L1;
            }
            c.V0 = 16;
            mem.WriteU8(c.S3 + 70, (byte)(c.V0));
            c.V0 = 22;
            label_L1:
            mem.WriteU8(c.S3 + 71, (byte)(c.V0));
            // After the call with 1548, scale +152 starts at 256, a global halfword is set to 4,
            // and the step advances to 1.
            c.V0 = unchecked((uint)-2147221504);
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1548;
            c.RA = 2149038284;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 256;
            mem.WriteU32(c.S3 + 152, c.V0);
            c.V0 = 4;
            c.At = unchecked((uint)-2147024896);
            mem.WriteU16(c.At + 12050, (ushort)(c.V0));
            goto label_L2;
        }
        // End angle +124 grows by +132 until it reaches +144. With the bit clear: -1280, -768,
        // -256, 256, 768, 1280, 1792; the 6th growth call hits 1792 and moves to phase 2.
        c.V0 = mem.ReadU32(c.S3 + 124);
        c.V1 = mem.ReadU32(c.S3 + 132);
        c.A0 = mem.ReadU32(c.S3 + 144);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S3 + 124, c.V0);
        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
        if (c.V0 != 0) goto label_L5;
        label_L2:
        c.V0 = mem.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S3 + 44, (ushort)(c.V0));
        goto label_L5;
        // Scale +152 drops 16 per call, from 256 to 0 in 16 calls.
        label_L3:
        c.V0 = mem.ReadU32(c.S3 + 152);
        c.V1 = mem.ReadU32(c.S3 + 132);
        c.V0 = c.V0 - 16;
        if ((int)c.V1 >= 0) {
            mem.WriteU32(c.S3 + 152, c.V0);
        } else {
            mem.WriteU32(c.S3 + 152, c.V0);
            c.V1 = c.V1 + 3;
        }
        // Adding 3 before >>2 makes negative growth divide toward zero, e.g. -6 gives -1 instead
        // of -2.
        c.V0 = (uint)((int)c.V1 >> 2);
        c.V1 = mem.ReadU32(c.S3 + 148);
        c.A0 = mem.ReadU32(c.S3 + 144);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S3 + 148, c.V0);
        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
        // Start angle +148 is clamped to the limit +144.
        if (c.V0 == 0) {
            mem.WriteU32(c.S3 + 148, c.A0);
        }
        c.V0 = mem.ReadU32(c.S3 + 152);
        c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
        // +60 is cleared once scale falls below 128, first on the 9th fade call (256−144 = 112).
        if (c.V0 != 0) {
            mem.WriteU16(c.S3 + 60, (ushort)0);
        }
        c.V0 = mem.ReadU32(c.S3 + 152);
        // Scale ≤ 0 destroys the entity; positive scale redraws.
        if ((int)c.V0 > 0) goto label_L5;
        label_L4:
        c.A0 = c.S3;
        c.RA = 2149038472;
        DestroyEntity_w0_046(c, m);
        goto label_L8;
        label_L5:
        c.A3 = mem.ReadU32(c.S3 + 148);
        mem.WriteU32(c.SP + 40, c.A3);
        c.V0 = mem.ReadU32(c.S3 + 124);
        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 6);
        // Angle step = (end − start)/16 rounding toward zero via the +15 bias, e.g. 3072 gives 192
        // and -17 gives -1.
        c.A2 = c.V0 - c.A3;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 34);
        c.A1 = c.A1 + c.V1;
        mem.WriteU32(c.SP + 24, c.A1);
        if ((int)c.A2 >= 0) {
            c.FP = c.A0 + c.V0;
        } else {
            c.FP = c.A0 + c.V0;
            c.A2 = c.A2 + 15;
        }
        c.A2 = (uint)((int)c.A2 >> 4);
        c.S5 = 0;
        mem.WriteU32(c.SP + 32, c.A2);
        // S7 is the base radius and S1 the first record; S5 counts 0..31 and i = S5>>1 picks the
        // segment.
        c.S7 = mem.ReadU32(c.S3 + 128);
        c.V0 = mem.ReadU32(c.S3 + 100);
        c.A3 = mem.ReadU32(c.S3 + 152);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = unchecked((uint)-2146959360);
        c.V0 = c.V0 + 28652;
        c.S1 = c.V1 + c.V0;
        mem.WriteU32(c.SP + 48, c.A3);
        c.A0 = (uint)((int)c.S5 >> 1);
        do {
            Interrupts.Poll(c, m);
            // (i+1) mod 16 via subtracting ((i+1)>>4)<<4, e.g. i = 15 gives 16−16 = 0, wrapping to
            // entry 0.
            c.V1 = c.A0 + 1;
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.A0 + 16;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.A3 = unchecked((uint)-2145910784);
            c.A3 = c.A3 - 21488;
            c.V0 = c.V0 + c.A3;
            c.V0 = mem.ReadU32(c.V0);
            c.A3 = mem.ReadU32(c.SP + 48);
            { var __p = (long)(int)c.A3 * (long)(int)c.V0; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V1 = c.LO;
            if ((int)c.V1 >= 0) {
                c.V0 = c.A0 << 2;
            } else {
                c.V0 = c.A0 << 2;
                c.V1 = c.V1 + 255;
            }
            c.A3 = unchecked((uint)-2145910784);
            c.A3 = c.A3 - 21488;
            c.V0 = c.V0 + c.A3;
            c.V0 = mem.ReadU32(c.V0);
            c.A3 = mem.ReadU32(c.SP + 48);
            { var __p = (long)(int)c.A3 * (long)(int)c.V0; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V1 >> 8);
            } else {
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.V0 + 255;
            }
            c.A3 = mem.ReadU16(c.SP + 16);
            if (c.A3 != 0) {
                c.A1 = (uint)((int)c.V0 >> 8);
            } else {
                c.A1 = (uint)((int)c.V0 >> 8);
                // Zero-mask variant: bytes +4,+5 = (3v×32)>>8 and +6 = (3v×64)>>8, e.g. v = 128
                // gives 48, 48, 96; +28..+30 use A1.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 << 5;
                if ((int)c.V1 >= 0) {
                    c.A0 = c.V1;
                } else {
                    c.A0 = c.V1;
                    c.A0 = c.V1 + 255;
                }
                c.A0 = (uint)((int)c.A0 >> 8);
                mem.WriteU8(c.S1 + 4, (byte)(c.A0));
                c.V0 = c.V0 << 6;
                if ((int)c.V0 >= 0) {
                    mem.WriteU8(c.S1 + 5, (byte)(c.A0));
                } else {
                    mem.WriteU8(c.S1 + 5, (byte)(c.A0));
                    c.V0 = c.V0 + 255;
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S1 + 6, (byte)(c.V0));
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V1 = c.V0 << 5;
                if ((int)c.V1 >= 0) {
                    c.A0 = c.V1;
                } else {
                    c.A0 = c.V1;
                    c.A0 = c.V1 + 255;
                }
                c.A0 = (uint)((int)c.A0 >> 8);
                mem.WriteU8(c.S1 + 28, (byte)(c.A0));
                c.V0 = c.V0 << 6;
                if ((int)c.V0 >= 0) {
                    mem.WriteU8(c.S1 + 29, (byte)(c.A0));
                } else {
                    mem.WriteU8(c.S1 + 29, (byte)(c.A0));
                    c.V0 = c.V0 + 255;
                }
                c.A1 = (uint)((int)c.S5 >> 1);
                c.V1 = c.A1 + 1;
                c.A0 = c.V1;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S1 + 30, (byte)(c.V0));
                mem.WriteU8(c.S1 + 18, (byte)(0));
                mem.WriteU8(c.S1 + 17, (byte)(0));
                mem.WriteU8(c.S1 + 16, (byte)(0));
                mem.WriteU8(c.S1 + 42, (byte)(0));
                mem.WriteU8(c.S1 + 41, (byte)(0));
                if ((int)c.V1 >= 0) {
                    mem.WriteU8(c.S1 + 40, (byte)(0));
                } else {
                    mem.WriteU8(c.S1 + 40, (byte)(0));
                    c.A0 = c.A1 + 16;
                }
                c.V0 = (uint)((int)c.A0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.At = unchecked((uint)-2145910784);
                c.At = c.At + c.V0;
                // Radius offsets come from the table at -21616 for i+1 (A0) and i (V1).
                c.A0 = mem.ReadU32(c.At - 21616);
                c.V0 = c.A1 << 2;
                c.At = unchecked((uint)-2145910784);
                c.At = c.At + c.V0;
                c.V1 = mem.ReadU32(c.At - 21616);
                c.V0 = c.S5 & 1;
                goto label_L10;
            }
            // Nonzero-mask variant swaps the pattern: +4 = (3v×64)>>8 and +5,+6 = (3v×32)>>8, e.g.
            // 96, 48, 48; offsets use the -21552 table.
            c.V0 = c.V1 << 1;
            c.V1 = c.V0 + c.V1;
            c.V0 = c.V1 << 6;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU8(c.S1 + 4, (byte)(c.V0));
            c.V0 = c.V1 << 5;
            if ((int)c.V0 >= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V1 = c.V0 + 255;
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            mem.WriteU8(c.S1 + 5, (byte)(c.V1));
            mem.WriteU8(c.S1 + 6, (byte)(c.V1));
            c.V0 = c.A1 << 1;
            c.V1 = c.V0 + c.A1;
            c.V0 = c.V1 << 6;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU8(c.S1 + 28, (byte)(c.V0));
            c.V0 = c.V1 << 5;
            if ((int)c.V0 >= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V1 = c.V0 + 255;
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            mem.WriteU8(c.S1 + 29, (byte)(c.V1));
            c.A1 = (uint)((int)c.S5 >> 1);
            c.A0 = c.A1 + 1;
            c.V0 = c.A0;
            mem.WriteU8(c.S1 + 30, (byte)(c.V1));
            mem.WriteU8(c.S1 + 18, (byte)(0));
            mem.WriteU8(c.S1 + 17, (byte)(0));
            mem.WriteU8(c.S1 + 16, (byte)(0));
            mem.WriteU8(c.S1 + 42, (byte)(0));
            mem.WriteU8(c.S1 + 41, (byte)(0));
            if ((int)c.A0 >= 0) {
                mem.WriteU8(c.S1 + 40, (byte)(0));
            } else {
                mem.WriteU8(c.S1 + 40, (byte)(0));
                c.V0 = c.A1 + 16;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 2;
            c.At = unchecked((uint)-2145910784);
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At - 21552);
            c.V0 = c.A1 << 2;
            c.At = unchecked((uint)-2145910784);
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At - 21552);
            c.V0 = c.S5 & 1;
            label_L10:
            if (c.V0 == 0) {
                c.S4 = c.S7 + c.A0;
            } else {
                c.S4 = c.S7 + c.A0;
                c.S6 = c.S7 + c.V1;
                goto label_L11;
            }
            c.S4 = c.S7 - c.A0;
            c.S6 = c.S7 - c.V1;
            label_L11:
            c.S0 = (uint)((int)c.S5 >> 1);
            c.A3 = mem.ReadU32(c.SP + 32);
            c.V0 = c.S0 + 1;
            { var __p = (long)(int)c.V0 * (long)(int)c.A3; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = c.LO;
            c.S2 = c.V0 + c.A3;
            c.A0 = c.S2;
            c.RA = 2149039216;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.A3 = mem.ReadU32(c.SP + 24);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 8, (ushort)(c.V0));
            c.RA = 2149039252;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 10, (ushort)(c.V0));
            c.RA = 2149039284;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.A3 = mem.ReadU32(c.SP + 24);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.RA = 2149039320;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = c.LO;
            c.A3 = mem.ReadU32(c.SP + 32);
            { var __p = (long)(int)c.S0 * (long)(int)c.A3; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = c.LO;
            c.S2 = c.V0 + c.A3;
            c.A0 = c.S2;
            c.RA = 2149039376;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.A3 = mem.ReadU32(c.SP + 24);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A3 + c.V0;
            // Corners (+32,+34) use S7 and (+44,+46) use S6 at the segment's start angle.
            mem.WriteU16(c.S1 + 32, (ushort)(c.V0));
            c.RA = 2149039412;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 34, (ushort)(c.V0));
            c.RA = 2149039444;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.A0 = c.S2;
            c.A3 = mem.ReadU32(c.SP + 24);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            c.RA = 2149039480;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            { var __p = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
            c.S5 = c.S5 + 1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
            c.V0 = (uint)(((int)c.S5 < 32) ? 1 : 0);
            // Follows the link word to the next record; 32 records are visited.
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) break;
            c.A0 = (uint)((int)c.S5 >> 1);
        } while (true);
        c.A0 = (uint)((int)c.S5 >> 1);
        c.V0 = mem.ReadU16(c.S3 + 20);
        // Facing +20 nonzero reflects each x around the entity: x' = 2×cx − x, e.g. cx = 100 turns
        // 130 into 70.
        if (c.V0 == 0) {
            c.S5 = 0;
        } else {
            c.S5 = 0;
            c.V1 = mem.ReadU32(c.S3 + 100);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = unchecked((uint)-2146959360);
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.A0 = c.A0 << 1;
            c.S5 = c.S5 + 1;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 8);
                c.V1 = mem.ReadU16(c.S1 + 20);
                c.V0 = c.A0 - c.V0;
                mem.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 32);
                c.V1 = c.A0 - c.V1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V1));
                c.V1 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.A0 - c.V0;
                c.V1 = c.A0 - c.V1;
                mem.WriteU16(c.S1 + 32, (ushort)(c.V0));
                c.V0 = (uint)(((int)c.S5 < 32) ? 1 : 0);
                mem.WriteU16(c.S1 + 44, (ushort)(c.V1));
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0) break;
                c.S5 = c.S5 + 1;
            } while (true);
            c.S5 = c.S5 + 1;
        }
        // Destroy path and normal path both restore the full frame here.
        label_L8:
        c.RA = mem.ReadU32(c.SP + 108);
        c.FP = mem.ReadU32(c.SP + 104);
        c.S7 = mem.ReadU32(c.SP + 100);
        c.S6 = mem.ReadU32(c.SP + 96);
        c.S5 = mem.ReadU32(c.SP + 92);
        c.S4 = mem.ReadU32(c.SP + 88);
        c.S3 = mem.ReadU32(c.SP + 84);
        c.S2 = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 112;
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns 46 in V0 and touches nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_046(CpuContext c, IMemory m)
    {
        c.V0 = 46;
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body: returns with registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty body, as are the four entry points after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_046(CpuContext c, IMemory m)
    {
    }
}
