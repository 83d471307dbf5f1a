/*
 * Emulates routines that run on entity records of 188 bytes in PSMemory, using the CpuContext
 * register file: a door's per-frame state machine, a byte-returning pseudo-random step, and a
 * frame tick that counts down 32 halfword timers and a delayed callback, then walks 192 entity
 * slots. The entity routines keep the record address in S0 and save the caller's S0 and RA in a
 * stack frame, so the private helpers read and write the record through c.S0 and are valid only
 * while that register holds it. Update_rare_Impl passes each slot through UpdateEntitySlot,
 * PrepareEntity and IsEntityOutOfRange before it dispatches the slot's routine pointer.
 * EntityBossDoors_rare takes a record in A0 and keys on the halfword at +44, the same halfword
 * UpdateEntitySlot tests.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rare {

    /// <summary>
    /// Advances the record passed in A0 by one frame, chosen by its state halfword at +44. State 0
    /// sets it up, jumping straight to 16 or 32 when bit 256 or 512 of +48 is set. States 2 and 4
    /// slide it, 3 rewrites the tiles and arms a 96-frame slide, and 255 adjusts the halfword at
    /// +86 interactively. Other states write nothing and only leave 4 or 255 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBossDoors_rare(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Prologue reserves 24 bytes and saves the caller's S0 and RA, because S0 holds the record
        // across the calls below; the epilogue restores both.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        switch (c.V1) {
            case 0:
                c.V0 = 1;
                // A0 becomes 0x80180784, the argument to InitializeEntity_rare; RA is loaded with
                // the emulated return address before every call.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1924;
                c.RA = 0x801A66F8;
                InitializeEntity_rare(c, m);
                // Bit 256 is tested before bit 512, so a +48 with both bits set takes the state-16
                // set-up; both early set-ups skip WriteDoorTiles.
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V1 & 256;
                if (c.V0 != 0) {
                    c.V0 = 2;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 106;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                c.V0 = c.V1 & 512;
                if (c.V0 != 0) {
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 107;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = 32;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                // With neither bit set, +86 becomes 1 and +36 becomes 106, and whether +48 is zero
                // then picks one of two placements, each spawning two companion records.
                c.A3 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = 106;
                mem.WriteU16(c.S0 + 86, (ushort)c.A3);
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                // Position halfwords +2 and +6 are a constant minus the halfwords at 0x8007308E
                // and 0x80073092; e.g. 100 at 0x8007308E gives +2 = 433 - 100 = 333.
                if (c.V1 == 0) {
                    c.A0 = 39;
                    c.A1 = c.S0;
                    c.A2 = c.S0 + 188;
                    mem.WriteU16(c.S0 + 20, (ushort)c.A3);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 12430);
                    c.V0 = 433;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 12434);
                    c.V0 = 90;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 0x801A679C;
                    // The routine at 0x801A922C gets A0 = 39, A1 = this record and A2 = the record
                    // 188 bytes on, the slot stride. That record's +48 (at +236) then gets 256,
                    // the bit that sends case 0 to state 16. Its +2 gains 7, its +20 copies this
                    // +20 and its +6 loses 13.
                    Dispatcher.Call(c, m, 0x801A922C);
                    c.A0 = 39;
                    c.A1 = c.S0;
                    c.V0 = mem.ReadU16(c.S0 + 190);
                    c.V1 = 256;
                    mem.WriteU16(c.S0 + 236, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 7;
                    mem.WriteU16(c.S0 + 190, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 194);
                    c.A2 = c.S0 + 376;
                    mem.WriteU16(c.S0 + 208, (ushort)c.V1);
                    c.V0 = c.V0 - 13;
                    mem.WriteU16(c.S0 + 194, (ushort)c.V0);
                    c.RA = 0x801A67D4;
                    // The second call targets the record 376 bytes on. Its +48 gets 512, the
                    // state-32 bit, its +2 gains 7 and its +6 loses 49, and this record's own +6
                    // then drops by 64.
                    Dispatcher.Call(c, m, 0x801A922C);
                    c.V0 = 512;
                    mem.WriteU16(c.S0 + 424, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 378);
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 7;
                    mem.WriteU16(c.S0 + 378, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 382);
                    mem.WriteU16(c.S0 + 396, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 - 49;
                    c.V1 = c.V1 - 64;
                    mem.WriteU16(c.S0 + 382, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                } else {
                    // A non-zero +48 without bits 256 and 512 makes the same two spawns, but with
                    // +20 = 0 and bases 79 and 106. The first companion moves by -7 and -20, the
                    // second by -6 and -65, and this record's +6 drops by 80.
                    c.A0 = 39;
                    c.A1 = c.S0;
                    c.A2 = c.S0 + 188;
                    mem.WriteU16(c.S0 + 20, (ushort)0);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 12430);
                    c.V0 = 79;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 12434);
                    c.V0 = 106;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 0x801A6848;
                    Dispatcher.Call(c, m, 0x801A922C);
                    c.A0 = 39;
                    c.A1 = c.S0;
                    c.A2 = c.S0 + 376;
                    c.V0 = 256;
                    mem.WriteU16(c.S0 + 236, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 190);
                    c.A3 = mem.ReadU16(c.S0 + 20);
                    c.V1 = mem.ReadU16(c.S0 + 194);
                    c.V0 = c.V0 - 7;
                    c.V1 = c.V1 - 20;
                    mem.WriteU16(c.S0 + 190, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 208, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 194, (ushort)c.V1);
                    c.RA = 0x801A6880;
                    Dispatcher.Call(c, m, 0x801A922C);
                    c.V0 = mem.ReadU16(c.S0 + 378);
                    c.A0 = mem.ReadU16(c.S0 + 20);
                    c.V1 = 512;
                    mem.WriteU16(c.S0 + 424, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 - 6;
                    mem.WriteU16(c.S0 + 378, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 382);
                    c.V1 = c.V1 - 80;
                    mem.WriteU16(c.S0 + 396, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V0 = c.V0 - 65;
                    mem.WriteU16(c.S0 + 382, (ushort)c.V0);
                }
                WriteDoorTiles(c, mem);
                break;
            case 1:
                c.V0 = 1;
                break;
            case 2:
                // States 2 and 4 step one unit per frame until the counter at +128 runs out, then
                // advance the state.
                MoveDoor(c, mem, true);
                break;
            case 3:
                // Arms MoveDoor with 96 frames, so state 4 lowers +6 by 96 in total; the state
                // becomes 4 in this same frame.
                c.V0 = 96;
                mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                WriteDoorTiles(c, mem);
                AdvanceState(c, mem);
                break;
            case 4:
                MoveDoor(c, mem, false);
                break;
            case 16:
                c.V0 = 1;
                // State 16 only clears +22 each frame.
                mem.WriteU16(c.S0 + 22, (ushort)0);
                break;
            case 32:
                c.V0 = 255;
                break;
            case 255:
                c.V0 = 255;
                // Prints the sign-extended +86 through FntPrint, with the string at 0x801A52B4 in
                // A0.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                c.A0 = 0x801A0000;
                c.A0 = c.A0 + 21172;
                c.RA = 0x801A6A9C;
                SoTN_main.FntPrint(c, m);
                // Bit 128 of the halfword at 0x80097498 raises +86 by one, latched in bit 0 of +48
                // so it counts once per clear-to-set change; clearing the bit resets +48. While
                // the latch holds, the switch is left at once, so the bit-32 check below is
                // skipped that frame.
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 128;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    if (c.V0 != 0) break;
                    c.V0 = mem.ReadU16(c.S0 + 86);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S0 + 48, (ushort)0);
                }
                // Bit 32 works the same way, using +46 as its latch, and lowers +86; e.g. +86 = 3,
                // bit 128 then bit 32 gives 4, then 3.
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 32;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 86);
                        c.V1 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 | 1;
                        mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                    }
                } else {
                    mem.WriteU16(c.S0 + 46, (ushort)0);
                }
                break;
            default:
                // Unlisted states, such as 5 after state 4's counter ends, write nothing.
                c.V0 = c.V1 < 16 ? 4u : 255u;
                break;
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Stores nine fixed halfwords (420–425) through the pointer held at 0x80073084, in two columns
    /// 18 bytes apart with a 64-byte step between rows. The pointer is re-read before each store,
    /// so every store uses the word's current value.
    /// </summary>
    private static void WriteDoorTiles(CpuContext c, PSMemory mem) {
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 12420);
        c.V0 = 421;
        mem.WriteU16(c.V1 + 502, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.A0 = 422;
        mem.WriteU16(c.V0 + 438, (ushort)c.A0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 12420);
        c.V0 = 423;
        mem.WriteU16(c.V1 + 374, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        mem.WriteU16(c.V0 + 310, (ushort)c.A0);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 12420);
        c.V0 = 420;
        mem.WriteU16(c.V1 + 520, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.A0 = 424;
        mem.WriteU16(c.V0 + 456, (ushort)c.A0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.V1 = 425;
        mem.WriteU16(c.V0 + 392, (ushort)c.V1);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        mem.WriteU16(c.V0 + 328, (ushort)c.A0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        mem.WriteU16(c.V0 + 264, (ushort)c.V1);
    }

    /// <summary>
    /// One slide step. +2 moves +1 when the counter at +128 is odd and -1 when it is even, so it
    /// nets zero over an even count; +6 moves by 1, upward in value when moveDown is true. The
    /// counter then decrements, and the state advances when it reaches zero; e.g. 96 gives 96
    /// steps, while 0 on entry wraps to 0xFFFF and gives 65536.
    /// </summary>
    private static void MoveDoor(CpuContext c, PSMemory mem, bool moveDown) {
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
        } else {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 1;
        }
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V1 = mem.ReadU16(c.S0 + 128);
        c.V0 = moveDown ? c.V0 + 1 : c.V0 - 1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S0 + 128, (ushort)c.V1);
        // The shift keeps only the low halfword of the decremented counter for the zero test.
        c.V1 = c.V1 << 16;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        if (c.V1 == 0) AdvanceState(c, mem);
    }

    /// <summary>
    /// Adds one to the state halfword at +44; 0xFFFF would wrap to 0.
    /// </summary>
    private static void AdvanceState(CpuContext c, PSMemory mem) {
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
    }

    /// <summary>
    /// Steps the seed at 0x800978B8 to seed * 0x01010101 + 1 (the shift-add pairs multiply by 257,
    /// then by 65537) and leaves its top byte, 0–255, in V0; e.g. seed 1 becomes 0x01010102 and
    /// returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rare(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU32(c.V1 + 30904);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 30904, c.V0);
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// The implementation runs only when PreHook.Run with WidescreenPatch.UpdateWide returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rare(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_rare_Impl(c, m);
    }

    /// <summary>
    /// Runs once per frame: decrements the 32 halfwords at 0x801B9350 and the word at 0x80097410.
    /// When that word reaches zero, it calls the routine whose address is at 0x8003C7B4, with the
    /// word at 0x80097414 in A0. Then it walks the entity slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rare_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 40;
        c.A0 = 0;
        c.A2 = 0x801C0000;
        c.A2 = c.A2 - 27824;
        c.A1 = 65535;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S1);
        mem.WriteU32(c.SP + 24, c.S0);
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // The index sits in A0 as a 16-bit value; shift left 16 then arithmetic right 15
            // yields the byte offset index * 2.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.V1);
                // Adding 65535 and storing 16 bits subtracts one; zero entries are skipped, so
                // they stay at zero instead of wrapping.
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1, (ushort)c.V0);
            }
            c.V0 = c.A0 + 1;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 29712;
        c.V0 = mem.ReadU32(c.V1);
        // A zero counter is not stored back, so the callback fires once per non-zero load of the
        // counter.
        if (c.V0 == 0) {
            c.V0 = c.V0 - 1;
        } else {
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.V1, c.V0);
            if (c.V0 == 0) {
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801A6C14;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Slots run from 0x800762D8 to below 0x8007EFD8, 0x8D00 bytes / 188 = 192 slots. S1 is the
        // slot start, and S0 runs 72 bytes ahead as the base for UpdateEntitySlot's offsets.
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 25304;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S1 + 72;
        if (c.V0 != 0) {
            while (true) {
                Interrupts.Poll(c, m);
                UpdateEntitySlot(c, m, mem);
                c.S1 = c.S1 + 188;
                c.V0 = 0x80080000;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 40;
    }

    /// <summary>
    /// S0 - 32 is slot +40, the routine pointer, and zero leaves the slot alone. Only a non-zero
    /// +44 goes through PrepareEntity, so a slot at step 0 is always dispatched.
    /// </summary>
    private static void UpdateEntitySlot(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S0 - 32);
        if (c.V0 == 0) return;
        c.V0 = mem.ReadU16(c.S0 - 28);
        if (c.V0 != 0 && !PrepareEntity(c, m, mem)) return;
        c.V0 = mem.ReadU32(c.S0 - 32);
        c.At = 0x80070000;
        // The slot address is stored at 0x8006C3B8 and passed in A0; after the call, +68 and the
        // byte at +72 are cleared.
        mem.WriteU32(c.At - 15432, c.S1);
        c.A0 = c.S1;
        c.RA = 0x801A6E34;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU16(c.S0 - 4, (ushort)0);
        mem.WriteU8(c.S0, (byte)0);
    }

    /// <summary>
    /// Decides whether a slot runs, from the flags word at +52 that IsEntityOutOfRange leaves in
    /// A1. A slot out of range is passed to the routine at 0x801A9F58 and not updated.
    /// </summary>
    private static bool PrepareEntity(CpuContext c, IMemory m, PSMemory mem) {
        if (IsEntityOutOfRange(c, mem)) {
            c.A0 = c.S1;
            c.RA = 0x801A6D14;
            Dispatcher.Call(c, m, 0x801A9F58);
            return false;
        }
        // V0 is flags & 15 here. A non-zero nibble counts down, and subtracting 1 from the word
        // touches only the nibble, as it cannot borrow. Each frame +22 takes halfword entry (byte
        // +73 * 2 + flag bit 0) from 0x80180AE0, so two entries alternate as bit 0 flips; e.g.
        // byte 5 with bit 0 set reads 0x80180AE0 + 22. At nibble 0, +22 takes +106 instead, which
        // is then cleared.
        c.V1 = c.A1 & 1;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S0 + 1);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = mem.ReadU32(c.S0 - 20);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 2784);
            c.V1 = c.V1 - 1;
            mem.WriteU32(c.S0 - 20, c.V1);
            c.V1 = c.V1 & 15;
            mem.WriteU16(c.S0 - 50, (ushort)c.V0);
            if (c.V1 == 0) {
                c.V0 = mem.ReadU16(c.S0 + 34);
                mem.WriteU16(c.S0 + 34, (ushort)0);
                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
            }
        }
        // With bit 29 set and bit 28 clear, the slot runs only when +2 is within -64..320 and +6
        // within -64..288.
        c.V0 = 536870912;
        c.V0 = c.A1 & c.V0;
        if (c.V0 != 0) {
            c.V0 = 268435456;
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S0 - 70);
                c.V0 = c.V0 + 64;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                if (c.V0 == 0) return false;
                c.V0 = mem.ReadU16(c.S0 - 66);
                c.V0 = c.V0 + 64;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                if (c.V0 == 0) return false;
            }
        } else {
            c.V0 = 268435456;
        }
        // A non-zero signed +88 is counted down, and that frame the slot runs only if bit 20 is
        // set.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16);
        c.V1 = c.V0;
        if (c.V0 != 0) {
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = 1048576;
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0) return false;
        }
        // When the word at 0x800973FC is non-zero, a slot with neither bit 8 nor bit 13 (mask
        // 0x2100) runs only if bit 9 is set and the low two bits of the word at 0x8003C8C4 are
        // zero.
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU32(c.V0 + 29692);
        if (c.V0 != 0) {
            c.V0 = c.A1 & 8448;
            if (c.V0 == 0) {
                c.V0 = c.A1 & 512;
                if (c.V0 == 0) return false;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) return false;
            } else {
                c.V0 = c.A1 & 512;
            }
        } else {
            c.V0 = c.A1 & 8448;
        }
        return true;
    }

    /// <summary>
    /// The window test applies only with bit 31 set: bit 30 selects x in -64..320 and y in
    /// -64..288, otherwise -128..384 and -128..352. Adding the margin and comparing unsigned checks
    /// both ends at once; e.g. x = -64 gives 0, inside, and x = 321 gives 385, outside.
    /// </summary>
    private static bool IsEntityOutOfRange(CpuContext c, PSMemory mem) {
        c.A1 = mem.ReadU32(c.S0 - 20);
        if ((int)c.A1 < 0) {
            c.V0 = 1073741824;
            c.V0 = c.A1 & c.V0;
            c.A0 = mem.ReadU16(c.S0 - 70);
            c.V1 = mem.ReadU16(c.S0 - 66);
            if (c.V0 != 0) {
                c.V0 = c.A0 + 64;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 + 64;
                    return true;
                }
                c.V0 = c.V1 + 64;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 33554432;
                    return true;
                }
            } else {
                c.V0 = c.A0 + 128;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 + 128;
                    return true;
                }
                c.V0 = c.V1 + 128;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 33554432;
                    return true;
                }
            }
        }
        // Bit 25 adds a limit: +6 plus the halfword at 0x80073092, as signed 16-bit, must not
        // exceed the halfword at 0x800730A8 * 256 + 128. E.g. 2 gives 640, so 600 + 50 = 650 is
        // out. Each false return leaves flags & 15 in V0.
        c.V0 = 33554432;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) {
            c.V0 = c.A1 & 15;
            return false;
        }
        c.V0 = mem.ReadU16(c.S0 - 66);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 12434);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12456);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 8;
        c.V1 = c.V1 + 128;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        c.V0 = c.A1 & 15;
        return c.V1 != 0;
    }

}
