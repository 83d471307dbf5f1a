/*
 * Implements a set of weapon routines as functions over an emulated CPU state. Each method takes
 * its arguments in A0–A2, returns any result in V0, and reads and writes flat memory through
 * PSMemory at fixed addresses. Entity records are byte offsets from a base address, and the
 * halfword at +44 drives the per-frame state machines in EntityWeaponAttack, func_ptr_80170004 and
 * func_ptr_80170008. Calls to other routines go through Dispatcher.Call, using a fixed address or
 * a pointer read from a table near 0x80040000, after RA is loaded. Methods that call out carve a
 * frame from SP, save RA and the S registers they use, and restore them before returning. A
 * selector word at 0x80180000 - 21348 picks between two data slots, sprite-bank offsets and call
 * arguments across several methods.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static class SoTN_w0_007 {
    /// <summary>
    /// Takes the entity address in A0 and clears it. If bit 0x00800000 of its flag word at +52 is
    /// set, it first calls the routine whose address is stored at 0x80040000 - 14412, passing the
    /// word at +100. Then it zeroes 47 consecutive words (188 bytes) starting at the entity
    /// address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Opens a 24-byte frame for S0 and RA, because S0 carries the entity across the call and
        // the call overwrites RA.
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + 16), (c.S0));
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 20), (c.RA));
        c.V0 = mem.ReadU32((c.S0 + 52));
        // Only this one flag bit decides whether the call with +100 runs before the wipe; the wipe
        // happens either way.
        c.V1 = 0x00800000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((c.V0 - 14412));
            c.A0 = mem.ReadU32((c.S0 + 100));
            c.RA = 0x8017ACD8;
            Dispatcher.Call(c, m, (c.V0));
        }
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        // V1 counts from 0 through 46, and each pass writes one word before the compare, so
        // exactly 47 words are cleared. Interrupts.Poll is called once per pass.
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU32((c.A0), (0));
            c.V1 = (c.V1 + 1);
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0;
            if (c.V0 == 0) break;
            c.A0 = (c.A0 + 4);
        }
        c.A0 = (c.A0 + 4);
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Copies a block of 384 halfwords into one of two slots, then uploads the whole slot area. A0
    /// indexes a pointer table at 0x80180000 - 21356, and a null entry means nothing is copied or
    /// uploaded. The destination is 0x80070000 - 4660 plus 768 bytes times the selector word, so
    /// selector 0 fills the first 768 bytes and selector 1 fills the next 768.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32((c.V1 - 21348));
        // Table entries are 4-byte pointers, so index 3 reads 12 bytes past the table base.
        c.A0 = c.A0 << 2;
        mem.WriteU32((c.SP + 24), (c.RA));
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32((c.At - 21356));
        // (s<<1)+s, then <<8, gives s*768. Selector 1 gives offset 768, exactly the size of one
        // 384-halfword block.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0) {
            c.V1 = c.V0 + c.V1;
        }
        else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copies one halfword per pass. A0 reaches 384 after the 384th write, and the loop
            // stops there.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((c.A1));
                c.A1 = (c.A1 + 2);
                c.A0 = (c.A0 + 1);
                mem.WriteU16((c.V1), ((ushort)c.V0));
                c.V0 = ((int)c.A0 < 0x180) ? 1u : 0;
                if (c.V0 == 0) break;
                c.V1 = (c.V1 + 2);
            }
            c.V1 = (c.V1 + 2);
            // Builds a four-halfword rectangle on the stack: x 0 at +16, y 0xF1 at +18, width
            // 0x100 at +20, height 3 at +22. 256 by 3 is 768 halfwords, both slots, and A1 is the
            // base address. So the upload covers both blocks whichever one was just filled.
            c.V0 = 0x100;
            mem.WriteU16((c.SP + 20), ((ushort)c.V0));
            c.V0 = 3;
            mem.WriteU16((c.SP + 22), ((ushort)c.V0));
            c.V0 = 0xF1;
            c.A0 = (c.SP + 16);
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 4660;
            mem.WriteU16((c.SP + 16), ((ushort)0));
            mem.WriteU16((c.SP + 18), ((ushort)c.V0));
            c.RA = 0x8017AD94;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32((c.SP + 24));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Stores A0 into the record pointed to by the word at 0x80040000 - 14456. It goes to +64 when
    /// the selector word is 0 and to +72 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32((c.V1 - 14456));
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32((c.V0 - 21348));
        if (c.V0 == 0) {
            c.V1 = c.V1 + 64;
        }
        else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32((c.V1), (c.A0));
        return;
    }

    /// <summary>
    /// Same as SetSpriteBank1 but for offsets +68 and +76. In both methods a nonzero selector moves
    /// the write 8 bytes further.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32((c.V1 - 14456));
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32((c.V0 - 21348));
        if (c.V0 == 0) {
            c.V1 = c.V1 + 68;
        }
        else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32((c.V1), (c.A0));
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to +172 of the entity pointed to by 0x80070000 - 15432, and zeroes
    /// that entity's halfwords at +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        mem.WriteU8((c.V0 + 172), ((byte)c.A0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        mem.WriteU16((c.V0 + 82), ((ushort)0));
        mem.WriteU16((c.V0 + 80), ((ushort)0));
        return;
    }

    /// <summary>
    /// Moves the 32-bit value at +8 of the entity pointed to by 0x80070000 - 15432 toward zero by
    /// A0, stopping at zero instead of crossing it. Example with A0 = 0x1000: -0x3000 becomes
    /// -0x2000, while -0x800 would become 0x800 and is stored as 0 instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        c.V0 = mem.ReadU32((c.V1 + 8));
        // Zero takes the non-negative branch, so with a positive A0 a stopped value stays 0: 0
        // minus A0 is negative and gets clamped.
        if ((int)c.V0 < 0) {
            c.V0 = (c.A0 + c.V0);
            if ((int)c.V0 <= 0) {
                mem.WriteU32((c.V1 + 8), (c.V0));
                return;
            }
            // The sum crossed above zero; the second write leaves 0 as the final value.
            mem.WriteU32((c.V1 + 8), (c.V0));
            mem.WriteU32((c.V1 + 8), (0));
            return;
        }
        else {
            c.V0 = (c.V0 - c.A0);
            if ((int)c.V0 >= 0) {
                mem.WriteU32((c.V1 + 8), (c.V0));
                return;
            }
            mem.WriteU32((c.V1 + 8), (c.V0));
            mem.WriteU32((c.V1 + 8), (0));
            return;
        }
    }

    /// <summary>
    /// Same clamp-toward-zero step as DecelerateX, applied to the word at +12 of the same entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        c.V0 = mem.ReadU32((c.V1 + 12));
        if ((int)c.V0 < 0) {
            c.V0 = (c.A0 + c.V0);
            if ((int)c.V0 <= 0) {
                mem.WriteU32((c.V1 + 12), (c.V0));
                return;
            }
            mem.WriteU32((c.V1 + 12), (c.V0));
            mem.WriteU32((c.V1 + 12), (0));
            return;
        }
        else {
            c.V0 = (c.V0 - c.A0);
            if ((int)c.V0 >= 0) {
                mem.WriteU32((c.V1 + 12), (c.V0));
                return;
            }
            mem.WriteU32((c.V1 + 12), (c.V0));
            mem.WriteU32((c.V1 + 12), (0));
            return;
        }
    }

    /// <summary>
    /// Stores A0 as the value at +8 of the entity pointed to by 0x80070000 - 15432. The value is
    /// negated when that entity's halfword at +20 equals exactly 1; any other value at +20 keeps
    /// the sign as given. Example: A0 = 0x20000 with +20 set to 1 stores 0xFFFE0000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((c.A1 - 15432));
        c.V1 = mem.ReadU16((c.A1 + 20));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 0 - c.A0;
        }
        mem.WriteU32((c.A1 + 8), (c.A0));
        return;
    }

    /// <summary>
    /// A0 selects a mode for the entity at 0x80070000 + 16280. Mode 0 always hands it to the
    /// routine at 0x8017ACA0. Mode 1 does so only when the halfword at 0x80070000 + 12136 is
    /// nonzero, and then clears that halfword. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + 16), (c.S0));
        c.S0 = c.A0;
        if (c.S0 != 0) {
            mem.WriteU32((c.SP + 20), (c.RA));
        }
        else {
            mem.WriteU32((c.SP + 20), (c.RA));
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 16280;
            c.RA = 0x8017AEF8;
            Dispatcher.Call(c, m, (0x8017ACA0));
        }
        c.V0 = 1;
        if (c.S0 == c.V0) {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16((c.S0));
            if (c.V0 != 0) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 16280;
                c.RA = 0x8017AF2C;
                Dispatcher.Call(c, m, (0x8017ACA0));
                // Clearing after the call means a second mode-1 call does nothing until that
                // halfword is set again.
                mem.WriteU16((c.S0), ((ushort)0));
            }
        }
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Fills a stack buffer through the routine whose pointer is stored at 0x80040000 - 14384, then
    /// copies chosen fields into the entity in A0 according to the kind in A1. The buffer routine
    /// receives the selector word in A0, the buffer address SP+16 in A1, and the sign-extended
    /// halfword at entity +174 in A2. Kinds 0 and 1 copy seven fields and call the routine at
    /// 0x80040000 - 14332 with the entity. Kind 2 copies only buffer +8 to entity +64. Negative
    /// kinds and kinds above 2 copy nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The 88-byte frame holds the buffer from SP+16 up through SP+65, below the saved S0, S1
        // and RA at +72, +76 and +80.
        c.SP = c.SP - 88;
        mem.WriteU32((c.SP + 72), (c.S0));
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32((c.A0 - 21348));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((c.V0 - 14384));
        mem.WriteU32((c.SP + 76), (c.S1));
        c.S1 = c.A1;
        mem.WriteU32((c.SP + 80), (c.RA));
        c.A2 = (uint)(short)mem.ReadU16((c.S0 + 174));
        c.A1 = (c.SP + 16);
        c.RA = 0x8017AF78;
        Dispatcher.Call(c, m, (c.V0));
        // Signed compare, so a negative kind skips both copy branches.
        if ((int)c.S1 < 0) {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0;
        }
        else {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 2;
                // Buffer offsets count from SP+16, so SP+24 is buffer +8. Fields land at entity
                // +64, +66, +60, +73 (one byte), +88, +106 and +50.
                c.V0 = mem.ReadU16((c.SP + 24));
                mem.WriteU16((c.S0 + 64), ((ushort)c.V0));
                c.V0 = mem.ReadU16((c.SP + 28));
                mem.WriteU16((c.S0 + 66), ((ushort)c.V0));
                c.V0 = mem.ReadU16((c.SP + 56));
                mem.WriteU16((c.S0 + 60), ((ushort)c.V0));
                c.V0 = mem.ReadU8((c.SP + 42));
                mem.WriteU8((c.S0 + 73), ((byte)c.V0));
                c.V0 = mem.ReadU16((c.SP + 54));
                mem.WriteU16((c.S0 + 88), ((ushort)c.V0));
                c.V0 = mem.ReadU16((c.SP + 58));
                mem.WriteU16((c.S0 + 106), ((ushort)c.V0));
                c.V0 = mem.ReadU16((c.SP + 64));
                mem.WriteU16((c.S0 + 50), ((ushort)c.V0));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14332));
                c.A0 = c.S0;
                c.RA = 0x8017B000;
                Dispatcher.Call(c, m, (c.V0));
            }
            else {
                c.V0 = 2;
                if (c.S1 == c.V0) {
                    c.V0 = mem.ReadU16((c.SP + 24));
                    mem.WriteU16((c.S0 + 64), ((ushort)c.V0));
                }
            }
        }
        // Runs after the copies. Whenever entity +60 is 4, including when kind 0 or 1 has just
        // copied a 4 there, +64 is forced to 255 and any copied +64 is overwritten.
        c.V1 = mem.ReadU16((c.S0 + 60));
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.V0 = 255;
        }
        else {
            c.V0 = 255;
            mem.WriteU16((c.S0 + 64), ((ushort)c.V0));
        }
        c.RA = mem.ReadU32((c.SP + 80));
        c.S1 = mem.ReadU32((c.SP + 76));
        c.S0 = mem.ReadU32((c.SP + 72));
        c.SP = c.SP + 88;
        return;
    }

    /// <summary>
    /// Per-frame update for the entity in A0. Bits 8–14 of its halfword at +48 pick a 16-byte
    /// record from the table at 0x80180000 - 21464, and the record's byte +12 is a start value. The
    /// entity stays active only while the counter byte at 0x80070000 + 13444 is within seven steps
    /// of that start, the halfword at 0x80070000 + 12134 is nonzero, and the routine at the pointer
    /// stored at 0x80040000 - 14316 returns a non-negative value. Otherwise it is passed to the
    /// routine at 0x8017ACA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame saves S0 (entity), S1 (record address) and S2 (record index), which must
        // survive the calls below.
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 16), (c.S0));
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 28), (c.RA));
        mem.WriteU32((c.SP + 24), (c.S2));
        mem.WriteU32((c.SP + 20), (c.S1));
        // Masking with 0x7FFF and shifting right 8 keeps bits 8–14. For example, +48 = 0x0305
        // gives index 3, a record offset of 48.
        c.V1 = mem.ReadU16((c.S0 + 48));
        c.V0 = 0x80070000;
        // The words +0 and +4 and the halfword +20 are copied from fixed addresses every frame
        // before any check, so they are written even on frames that end in the removal call.
        c.V0 = mem.ReadU32((c.V0 + 13272));
        c.V1 = c.V1 & (uint)short.MaxValue;
        mem.WriteU32((c.S0), (c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 + 13276));
        c.V1 = c.V1 >> 8;
        mem.WriteU32((c.S0 + 4), (c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16((c.V0 + 13292));
        c.A0 = c.V1 << 4;
        mem.WriteU16((c.S0 + 20), ((ushort)c.V0));
        c.V0 = 0x80180000;
        c.V0 = c.V0 - 21464;
        c.S1 = (c.A0 + c.V0);
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU8((c.A1 + 13444));
        c.A0 = mem.ReadU8((c.S1 + 12));
        // Unsigned compare: a counter below the start value goes straight to removal.
        c.V0 = (c.A1 < c.A0) ? 1u : 0;
        if (c.V0 != 0) {
            c.S2 = c.V1;
        }
        else {
            c.S2 = c.V1;
            // The active window runs from start through start+6. A start of 10 keeps the entity
            // for counter values 10 to 16, seven values.
            c.V0 = c.A0 + 7;
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16((c.V0 + 12134));
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16((c.S0 + 44));
                    // Runs only on the first active frame, while +44 is still 0. It initialises
                    // fields and then advances +44 so the block does not repeat.
                    if (c.V0 == 0) {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 - 24512;
                        c.RA = 0x8017B0F8;
                        Dispatcher.Call(c, m, (0x8017ADA4));
                        c.V1 = 0x80180000;
                        c.V1 = mem.ReadU32((c.V1 - 21348));
                        // Only the low 16 bits are stored, so +84 gets 0x8010.
                        c.V0 = 0xFFFF8010;
                        mem.WriteU16((c.S0 + 84), ((ushort)c.V0));
                        c.V0 = 0x110;
                        mem.WriteU16((c.S0 + 22), ((ushort)c.V0));
                        c.V0 = 0x64;
                        // With a nonzero selector, +84 and +90 each gain 2 and +22 gains 24.
                        if (c.V1 == 0) {
                            mem.WriteU16((c.S0 + 90), ((ushort)c.V0));
                        }
                        else {
                            mem.WriteU16((c.S0 + 90), ((ushort)c.V0));
                            c.V0 = mem.ReadU16((c.S0 + 84));
                            c.V1 = mem.ReadU16((c.S0 + 90));
                            c.V0 = c.V0 + 2;
                            mem.WriteU16((c.S0 + 84), ((ushort)c.V0));
                            c.V0 = mem.ReadU16((c.S0 + 22));
                            c.V1 = c.V1 + 2;
                            mem.WriteU16((c.S0 + 90), ((ushort)c.V1));
                            c.V0 = c.V0 + 24;
                            mem.WriteU16((c.S0 + 22), ((ushort)c.V0));
                        }
                        c.A0 = c.S0;
                        c.A1 = 0;
                        c.V1 = mem.ReadU16((c.S0 + 22));
                        // +22 also gains the record's halfword at +8, added after the selector
                        // adjustment.
                        c.A2 = mem.ReadU16((c.S1 + 8));
                        c.V0 = 0x60000;
                        mem.WriteU32((c.S0 + 52), (c.V0));
                        c.V1 = c.V1 + c.A2;
                        mem.WriteU16((c.S0 + 22), ((ushort)c.V1));
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16((c.V0 + 13308));
                        c.V1 = 48;
                        mem.WriteU8((c.S0 + 24), ((byte)c.V1));
                        c.V0 = c.V0 - 2;
                        mem.WriteU16((c.S0 + 36), ((ushort)c.V0));
                        // Calls 0x8017AF44 with the entity in A0 and 0 in A1; the step counter at
                        // +44 is bumped only after it returns.
                        c.RA = 0x8017B17C;
                        Dispatcher.Call(c, m, (0x8017AF44));
                        c.V0 = mem.ReadU16((c.S0 + 44));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16((c.S0 + 44), ((ushort)c.V0));
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU8((c.V0 + 13444));
                    c.V1 = mem.ReadU8((c.S1 + 12));
                    // +172 holds how far the counter is past the start value, 0 to 6 inside the
                    // window.
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8((c.S0 + 172), ((byte)c.V0));
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)mem.ReadU16((c.V1 + 13354));
                    c.V0 = 1;
                    // The call with the record's halfword +10 happens only when the signed
                    // halfword at 0x80070000 + 13354 is 1 and the halfword at +13352 equals record
                    // byte +13.
                    if (c.V1 == c.V0) {
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU16((c.V1 + 13352));
                        c.V0 = mem.ReadU8((c.S1 + 13));
                        if (c.V1 == c.V0) {
                            c.A0 = mem.ReadU16((c.S1 + 10));
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32((c.V0 - 14372));
                            c.RA = 0x8017B1E8;
                            Dispatcher.Call(c, m, (c.V0));
                        }
                    }
                    // Record words +4 and +0 are passed as A0 and A1. A negative result in V0
                    // falls through to removal.
                    c.A0 = mem.ReadU32((c.S1 + 4));
                    c.A1 = mem.ReadU32((c.S1));
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 14316));
                    c.RA = 0x8017B204;
                    Dispatcher.Call(c, m, (c.V0));
                    if ((int)c.V0 >= 0) goto l_active;
                }
            }
        }
        c.A0 = c.S0;
        c.RA = 0x8017B214;
        Dispatcher.Call(c, m, (0x8017ACA0));
        goto l_exit;
        l_active:
        if (c.S2 == 0) {
            c.V1 = 458752;
        }
        else {
            c.V1 = 458752;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((c.V0 + 13352));
            c.V1 = c.V1 | 4;
            if (c.V0 != c.V1) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((c.V0 - 21348));
                c.A1 = mem.ReadU8((c.S0 + 172));
                // A1 packs (selector+1)<<12, the byte +172 shifted left 16, and 74. Selector 0
                // with +172 at 3 gives 0x1000 + 0x30000 + 74 = 0x3104A.
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 << 12;
                c.A1 = c.A1 << 16;
                c.A1 = c.A1 + 74;
                c.A1 = (c.V0 + c.A1);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14348));
                c.A2 = 0;
                c.RA = 0x8017B26C;
                Dispatcher.Call(c, m, (c.V0));
            }
        }
        // Each active frame copies one byte and two halfwords from fixed addresses into +25, +28
        // and +34.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU8((c.V0 + 13297));
        mem.WriteU8((c.S0 + 25), ((byte)c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16((c.V0 + 13300));
        mem.WriteU16((c.S0 + 28), ((ushort)c.V0));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16((c.V0 + 13306));
        mem.WriteU16((c.S0 + 34), ((ushort)c.V0));
        l_exit:
        c.RA = mem.ReadU32((c.SP + 28));
        c.S2 = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// State machine on the halfword at +44 with states 0 to 3; any other value returns without
    /// changes. State 0 places the entity relative to the parent whose pointer is at +140. State 1
    /// moves it by its velocities while +26 and +28 grow. State 2 drives it with a sine of an
    /// advancing angle during a countdown at +126. State 3 shrinks it by 12 per frame while also
    /// running the state 2 motion, and removes it once +26 drops below 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32((c.SP + 32), (c.S0));
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 36), (c.RA));
        c.V1 = mem.ReadU16((c.S0 + 44));
        c.V0 = 1;
        // The compares sort +44 into 1, then 2 and 3, then 0. The V0 values set before each jump
        // are overwritten at the targets.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            goto l_state1;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto l_state2;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) goto l_exit;
            goto l_state3;
        }
        if (c.V1 != 0) goto l_exit;
        c.V1 = mem.ReadU32((c.S0 + 140));
        c.V0 = mem.ReadU16((c.V1 + 38));
        // If the parent's halfword at +38 is 0, this entity is removed at once.
        if (c.V0 == 0) goto l_destroy;
        c.V0 = mem.ReadU16((c.V1 + 20));
        c.V1 = mem.ReadU16((c.S0 + 48));
        // Shifting right 7 and then left 1 turns +48 into a byte offset into a halfword table. For
        // example, +48 = 0x0300 gives 6, so the offset is 12. The halfword at that offset is the x
        // offset and the next one is the y offset.
        c.V1 = c.V1 >> 7;
        c.V1 = c.V1 << 1;
        mem.WriteU16((c.S0 + 20), ((ushort)c.V0));
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A0 = mem.ReadU16((c.At - 21432));
        c.V0 = mem.ReadU16((c.S0 + 20));
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A1 = mem.ReadU16((c.At - 21430));
        // A nonzero facing value at +20, copied from the parent, flips the sign of the x offset.
        if (c.V0 != 0) {
            c.A0 = 0 - c.A0;
        }
        c.V0 = mem.ReadU16((c.S0 + 2));
        c.V0 = (c.A0 + c.V0);
        mem.WriteU16((c.S0 + 2), ((ushort)c.V0));
        c.V0 = mem.ReadU16((c.S0 + 6));
        c.V1 = mem.ReadU32((c.S0 + 140));
        c.V0 = (c.A1 + c.V0);
        mem.WriteU16((c.S0 + 6), ((ushort)c.V0));
        c.A0 = mem.ReadU16((c.V1 + 84));
        c.V1 = mem.ReadU32((c.S0 + 140));
        c.V0 = 0x80180000;
        c.V0 = c.V0 - 21692;
        mem.WriteU32((c.S0 + 76), (c.V0));
        c.V0 = 168;
        mem.WriteU16((c.S0 + 36), ((ushort)c.V0));
        mem.WriteU16((c.S0 + 84), ((ushort)c.A0));
        c.V0 = mem.ReadU16((c.V1 + 90));
        c.V1 = mem.ReadU32((c.S0 + 140));
        // A0 = 0x4C000 is passed to 0x8017AEAC. When the high byte of +48 is 0x300 or 0x600, +12
        // is also set to 0x2C000 and the routine is called again with 0x3C000.
        c.A0 = 0x40000;
        mem.WriteU16((c.S0 + 90), ((ushort)c.V0));
        c.V0 = mem.ReadU16((c.V1 + 22));
        c.A0 = c.A0 | 0xC000;
        mem.WriteU16((c.S0 + 22), ((ushort)c.V0));
        c.RA = 0x8017B3C4;
        Dispatcher.Call(c, m, (0x8017AEAC));
        c.V0 = mem.ReadU16((c.S0 + 48));
        c.V1 = c.V0 & 0xFF00;
        c.V0 = 768;
        if (c.V1 == c.V0) {
            c.A0 = 196608;
        }
        else {
            c.A0 = 196608;
            c.V0 = 1536;
            if (c.V1 != c.V0) goto l_setup;
        }
        c.V0 = 131072;
        c.V0 = c.V0 | 0xC000;
        mem.WriteU32((c.S0 + 12), (c.V0));
        c.A0 = c.A0 | 0xC000;
        c.RA = 0x8017B3FC;
        Dispatcher.Call(c, m, (0x8017AEAC));
        l_setup:
        c.V0 = 3;
        mem.WriteU8((c.S0 + 25), ((byte)c.V0));
        c.V0 = 16;
        mem.WriteU16((c.S0 + 28), ((ushort)c.V0));
        mem.WriteU16((c.S0 + 26), ((ushort)c.V0));
        c.V0 = 0x08100000;
        mem.WriteU32((c.S0 + 52), (c.V0));
        c.V0 = 9;
        c.A0 = 1;
        c.V1 = 4;
        mem.WriteU8((c.S0 + 71), ((byte)c.V0));
        mem.WriteU8((c.S0 + 70), ((byte)c.V0));
        c.V0 = 4;
        mem.WriteU16((c.S0 + 64), ((ushort)c.A0));
        mem.WriteU16((c.S0 + 66), ((ushort)0));
        mem.WriteU16((c.S0 + 60), ((ushort)c.V1));
        mem.WriteU8((c.S0 + 73), ((byte)c.V0));
        mem.WriteU16((c.S0 + 88), ((ushort)c.V1));
        mem.WriteU16((c.S0 + 106), ((ushort)c.A0));
        mem.WriteU16((c.S0 + 50), ((ushort)0));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((c.V0 - 14332));
        c.A0 = c.S0;
        c.RA = 0x8017B460;
        Dispatcher.Call(c, m, (c.V0));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((c.V0 - 14372));
        c.A0 = 1709;
        c.RA = 0x8017B474;
        Dispatcher.Call(c, m, (c.V0));
        c.V0 = mem.ReadU16((c.S0 + 44));
        c.V0 = c.V0 + 1;
        goto l_setState;
        l_state1:
        c.V0 = mem.ReadU8((c.S0 + 72));
        if (c.V0 == 0) {
            c.V0 = 3;
        }
        else {
            c.V0 = 3;
            mem.WriteU16((c.S0 + 44), ((ushort)c.V0));
        }
        // Both calls receive 14336. Afterwards the velocities at +8 and +12 are added to the
        // positions at +0 and +4.
        c.A0 = 14336;
        c.RA = 0x8017B49C;
        Dispatcher.Call(c, m, (0x8017AE1C));
        c.A0 = 14336;
        c.RA = 0x8017B4A4;
        Dispatcher.Call(c, m, (0x8017AE64));
        c.V0 = mem.ReadU32((c.S0));
        c.V1 = mem.ReadU32((c.S0 + 8));
        c.A0 = mem.ReadU32((c.S0 + 12));
        c.V0 = (c.V0 + c.V1);
        mem.WriteU32((c.S0), (c.V0));
        c.V0 = mem.ReadU32((c.S0 + 4));
        c.V1 = (uint)(short)mem.ReadU16((c.S0 + 26));
        c.V0 = (c.V0 + c.A0);
        c.A0 = c.V1;
        c.V1 = ((int)c.V1 < 256) ? 1u : 0;
        // Growth is 16 per frame while +26 is below 256, so a size starting at 16 reaches 256
        // after 15 frames.
        if (c.V1 == 0) {
            mem.WriteU32((c.S0 + 4), (c.V0));
        }
        else {
            mem.WriteU32((c.S0 + 4), (c.V0));
            c.V0 = mem.ReadU16((c.S0 + 28));
            c.V1 = c.A0 + 16;
            mem.WriteU16((c.S0 + 26), ((ushort)c.V1));
            c.V0 = c.V0 + 16;
            mem.WriteU16((c.S0 + 28), ((ushort)c.V0));
        }
        c.V0 = mem.ReadU32((c.S0 + 8));
        // State 1 ends only once the velocity at +8 is 0 and +26 has reached 256. It then loads
        // the countdown at +126 with 512 and writes back the current value of +44 plus 1.
        if (c.V0 != 0) goto l_exit;
        c.V0 = (uint)(short)mem.ReadU16((c.S0 + 26));
        c.V0 = ((int)c.V0 < 256) ? 1u : 0;
        if (c.V0 != 0) {
            c.V1 = 512;
            goto l_exit;
        }
        c.V1 = 512;
        c.V0 = mem.ReadU16((c.S0 + 44));
        mem.WriteU16((c.S0 + 126), ((ushort)c.V1));
        c.V0 = c.V0 + 1;
        goto l_setState;
        l_state3:
        c.V0 = mem.ReadU16((c.S0 + 26));
        c.V0 = c.V0 - 12;
        mem.WriteU16((c.S0 + 26), ((ushort)c.V0));
        c.V0 = mem.ReadU16((c.S0 + 28));
        c.V1 = (uint)(short)mem.ReadU16((c.S0 + 26));
        c.V0 = c.V0 - 12;
        c.V1 = ((int)c.V1 < 16) ? 1u : 0;
        if (c.V1 == 0) {
            mem.WriteU16((c.S0 + 28), ((ushort)c.V0));
            goto l_state2;
        }
        mem.WriteU16((c.S0 + 28), ((ushort)c.V0));
        l_destroy:
        c.A0 = c.S0;
        c.RA = 0x8017B54C;
        Dispatcher.Call(c, m, (0x8017ACA0));
        goto l_exit;
        l_state2:
        c.A0 = (uint)(short)mem.ReadU16((c.S0 + 124));
        c.RA = 0x8017B560;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32((c.S0 + 4));
        c.A0 = mem.ReadU16((c.S0 + 124));
        mem.WriteU32((c.S0 + 12), (c.V0));
        c.V1 = (c.V1 + c.V0);
        mem.WriteU32((c.S0 + 4), (c.V1));
        c.V0 = mem.ReadU32((c.S0 + 4));
        c.A0 = (c.A0 + 32);
        mem.WriteU16((c.S0 + 124), ((ushort)c.A0));
        c.A0 = mem.ReadU32((c.S0 + 12));
        c.V1 = mem.ReadU16((c.S0 + 126));
        c.V0 = (c.V0 + c.A0);
        // When the low three bits of the countdown are zero, calls the routine at 0x80040000 -
        // 14348 with the entity, A1 = ((selector+1)<<12) | 64 and A2 = 0. Starting from 512, this
        // happens on every eighth frame.
        c.V1 = c.V1 & 7;
        if (c.V1 != 0) {
            mem.WriteU32((c.S0 + 4), (c.V0));
        }
        else {
            mem.WriteU32((c.S0 + 4), (c.V0));
            c.A0 = c.S0;
            c.A2 = 0;
            c.A1 = 0x80180000;
            c.A1 = mem.ReadU32((c.A1 - 21348));
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((c.V0 - 14348));
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 12;
            c.A1 = c.A1 | 64;
            c.RA = 0x8017B5C0;
            Dispatcher.Call(c, m, (c.V0));
        }
        // Decrements the countdown and tests its low 16 bits. Reaching 0 sets state 3, as does a
        // nonzero byte at +72; otherwise +44 is left as it is.
        c.V0 = mem.ReadU16((c.S0 + 126));
        c.V0 = c.V0 - 1;
        mem.WriteU16((c.S0 + 126), ((ushort)c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.V0 = 3;
        }
        else {
            c.V0 = 3;
            c.V0 = mem.ReadU8((c.S0 + 72));
            if (c.V0 == 0) {
                c.V0 = 3;
                goto l_exit;
            }
            c.V0 = 3;
        }
        l_setState:
        mem.WriteU16((c.S0 + 44), ((ushort)c.V0));
        l_exit:
        c.RA = mem.ReadU32((c.SP + 36));
        c.S0 = mem.ReadU32((c.SP + 32));
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// Positions the four-point record in A0 as a square centred on (A1, A2) and copies an 8-byte
    /// row into it, moving to the next row every second call. The row index is byte +6, and rows
    /// are 8 bytes each at 0x80180000 - 21404. The half-size is 3 for rows 0–2 and 2 for later
    /// rows. Returns 0 in V0, or -1 without writing anything when the index equals 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_35000_8017B604_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T0 = c.A0;
        c.A3 = 0x80180000;
        c.A3 = c.A3 - 21404;
        c.A0 = mem.ReadU8((c.T0 + 6));
        c.V0 = c.A0 << 3;
        c.A3 = (c.V0 + c.A3);
        // Unsigned compare: indices 0, 1 and 2 give half-size 3, and every larger index gives 2.
        c.V0 = (c.A0 < 3) ? 1u : 0;
        if (c.V0 != 0) {
            c.T1 = 3;
        }
        else {
            c.T1 = 3;
            c.T1 = 2;
        }
        c.V0 = 6;
        if (c.A0 != c.V0) {
            c.A0 = c.A1 - c.T1;
        }
        else {
            c.A0 = c.A1 - c.T1;
            c.V0 = 0xFFFFFFFF;
            return;
        }
        // Corners go to (+8,+10), (+20,+22), (+32,+34) and (+44,+46). A centre of (100, 50) at row
        // 0 gives x values 97 and 103 and y values 47 and 53.
        c.V0 = c.A2 - c.T1;
        c.V1 = c.A1 + c.T1;
        mem.WriteU16((c.T0 + 10), ((ushort)c.V0));
        mem.WriteU16((c.T0 + 22), ((ushort)c.V0));
        c.V0 = c.A2 + c.T1;
        mem.WriteU16((c.T0 + 8), ((ushort)c.A0));
        mem.WriteU16((c.T0 + 20), ((ushort)c.V1));
        mem.WriteU16((c.T0 + 32), ((ushort)c.A0));
        mem.WriteU16((c.T0 + 34), ((ushort)c.V0));
        mem.WriteU16((c.T0 + 44), ((ushort)c.V1));
        mem.WriteU16((c.T0 + 46), ((ushort)c.V0));
        // Row bytes 0 to 7 go to +12, +13, +24, +25, +36, +37, +48 and +49, one byte pair after
        // each point.
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 12), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 13), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 24), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 25), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 36), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        c.A3 = (c.A3 + 1);
        mem.WriteU8((c.T0 + 37), ((byte)c.V0));
        c.V0 = mem.ReadU8((c.A3));
        mem.WriteU8((c.T0 + 48), ((byte)c.V0));
        // Byte +18 counts calls, and the row index advances whenever that count becomes even, so
        // each row is used for two calls. Starting from 0 and 0, the index reaches 6 on the 12th
        // call, and the 13th call returns -1.
        c.V0 = mem.ReadU8((c.T0 + 18));
        c.V1 = mem.ReadU8((c.A3 + 1));
        c.V0 = c.V0 + 1;
        mem.WriteU8((c.T0 + 18), ((byte)c.V0));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            mem.WriteU8((c.T0 + 49), ((byte)c.V1));
        }
        else {
            mem.WriteU8((c.T0 + 49), ((byte)c.V1));
            c.V0 = mem.ReadU8((c.T0 + 6));
            c.V0 = c.V0 + 1;
            mem.WriteU8((c.T0 + 6), ((byte)c.V0));
        }
        c.V0 = 0;
        return;
    }

    /// <summary>
    /// State 0 gets an index from the routine at 0x80040000 - 14408 (arguments 4 and 1) and jitters
    /// the entity position. It then fills a 52-byte record in the table at 0x80080000 + 28652 and
    /// lays it out with 0x8017B604, the address in func_35000_8017B604's name. Later frames add +12
    /// to +4 and lay the record out again until that routine returns nonzero, which removes the
    /// entity. An index result of -1 removes it immediately.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_007(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 20), (c.S1));
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 24), (c.RA));
        mem.WriteU32((c.SP + 16), (c.S0));
        c.V0 = mem.ReadU16((c.S1 + 44));
        if (c.V0 == 0) {
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((c.V0 - 14408));
            c.A1 = 1;
            c.RA = 0x8017B738;
            Dispatcher.Call(c, m, (c.V0));
            // Only the low 16 bits of the result count, sign-extended, so 0xFFFF is treated as -1.
            // The value is saved at +100 in either case.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                mem.WriteU32((c.S1 + 100), (c.V0));
                goto l_destroy;
            }
            mem.WriteU32((c.S1 + 100), (c.V0));
            c.V0 = 0x08800000;
            mem.WriteU32((c.S1 + 52), (c.V0));
            c.V0 = 49152;
            mem.WriteU32((c.S1 + 12), (c.V0));
            c.RA = 0x8017B760;
            // The remainder of rand() by 16, minus 8, shifts the x halfword at +2 by -8 to 7 for a
            // non-negative rand result. With the divisor fixed at 16, only HI (the remainder) is
            // used.
            SoTN_main.rand(c, m);
            c.S0 = 16;
            if (c.S0 != 0) {
                if (c.V0 == 0x80000000 && c.S0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else {
                    c.LO = (uint)((int)c.V0 / (int)c.S0);
                    c.HI = (uint)((int)c.V0 % (int)c.S0);
                }
            }
            if (c.S0 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.S0 != c.At) {
                c.At = 0x80000000;
            }
            else {
                c.At = 0x80000000;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V1 = c.HI;
            c.V0 = mem.ReadU16((c.S1 + 2));
            c.V1 = c.V1 - 8;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16((c.S1 + 2), ((ushort)c.V0));
            c.RA = 0x8017B7A4;
            // A second rand() remainder by 16 adds 0 to 15 to the y halfword at +6.
            SoTN_main.rand(c, m);
            if (c.S0 != 0) {
                if (c.V0 == 0x80000000 && c.S0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else {
                    c.LO = (uint)((int)c.V0 / (int)c.S0);
                    c.HI = (uint)((int)c.V0 % (int)c.S0);
                }
            }
            if (c.S0 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.S0 != c.At) {
                c.At = 0x80000000;
            }
            else {
                c.At = 0x80000000;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.A0 = c.HI;
            c.V0 = mem.ReadU16((c.S1 + 6));
            c.V1 = mem.ReadU32((c.S1 + 100));
            c.V0 = c.V0 + c.A0;
            mem.WriteU16((c.S1 + 6), ((ushort)c.V0));
            // ((i*3)<<2 + i)<<2 equals i*52, so index 2 gives 104 bytes past the table base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;
            c.V0 = 432;
            mem.WriteU16((c.A0 + 14), ((ushort)c.V0));
            c.V0 = 26;
            mem.WriteU16((c.A0 + 26), ((ushort)c.V0));
            // Clearing bytes +6 and +18 resets the row index and the call count, so the first
            // layout call uses row 0.
            mem.WriteU8((c.A0 + 6), ((byte)0));
            mem.WriteU8((c.A0 + 18), ((byte)0));
            // Record +38 becomes the entity's +36 plus 4.
            c.V0 = mem.ReadU16((c.S1 + 36));
            c.V1 = 49;
            mem.WriteU16((c.A0 + 50), ((ushort)c.V1));
            c.V0 = c.V0 + 4;
            mem.WriteU16((c.A0 + 38), ((ushort)c.V0));
            c.A1 = (uint)(short)mem.ReadU16((c.S1 + 2));
            c.A2 = (uint)(short)mem.ReadU16((c.S1 + 6));
            c.RA = 0x8017B83C;
            Dispatcher.Call(c, m, (0x8017B604));
            // After this first layout call, +44 becomes 1; later frames never change it again.
            c.V0 = mem.ReadU16((c.S1 + 44));
            c.V0 = c.V0 + 1;
            mem.WriteU16((c.S1 + 44), ((ushort)c.V0));
            goto l_exit;
        }
        // Each later frame adds +12 (0xC000 from setup) to the word at +4 and recomputes the
        // record from the same index saved at +100.
        c.V0 = mem.ReadU32((c.S1 + 4));
        c.V1 = mem.ReadU32((c.S1 + 12));
        c.A1 = (uint)(short)mem.ReadU16((c.S1 + 2));
        c.V0 = (c.V0 + c.V1);
        mem.WriteU32((c.S1 + 4), (c.V0));
        c.V0 = mem.ReadU32((c.S1 + 100));
        c.A2 = (uint)(short)mem.ReadU16((c.S1 + 6));
        c.A0 = c.V0 << 1;
        c.A0 = (c.A0 + c.V0);
        c.A0 = c.A0 << 2;
        c.A0 = (c.A0 + c.V0);
        c.A0 = c.A0 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.A0 = (c.A0 + c.V0);
        c.RA = 0x8017B890;
        Dispatcher.Call(c, m, (0x8017B604));
        // A zero result keeps the entity. The -1 returned once the row index reaches 6 falls
        // through to removal through 0x8017ACA0.
        if (c.V0 == 0) {
            goto l_exit;
        }
        l_destroy:
        c.A0 = c.S1;
        c.RA = 0x8017B8A0;
        Dispatcher.Call(c, m, (0x8017ACA0));
        l_exit:
        c.RA = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Empty: returns with every register and memory left as they were.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_007(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Returns 7 in V0 and touches no memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_007(CpuContext c, IMemory m) {
        c.V0 = 7;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_007(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Empty, as are the other WeaponUnused entries below it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_007(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_007(CpuContext c, IMemory m) {
    }
}
