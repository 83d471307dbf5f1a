/*
 * Runs per-frame entity updates, entity teardown and small helpers on a register-and-memory model.
 * Each method takes its arguments in the CpuContext registers A0 to A2, returns in V0, and keeps
 * saved S0, S1 and RA in a stack frame carved out of emulated RAM through PSMemory. The two entity
 * handlers drive a step halfword at offset 44 of an entity block: they set up sprite banks,
 * velocities and timers, count the timers down, and clear the block with DestroyEntity at the end.
 * The helpers reach their entity through one fixed pointer word, and several routines branch on
 * one selector word shared at a fixed address. Indirect services are called through function
 * pointers read from fixed words with Dispatcher.Call, and DebugInputWait loops frames through
 * DebugShowWaitInfo using the font, sync and display calls of SoTN_main.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using U32 = System.UInt32; using U16 = System.UInt16; using I32 = System.Int32; using I16 = System.Int16;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    /// <summary>
    /// Static holder; the methods that touch memory cast IMemory to PSMemory for word, halfword and
    /// byte access, and each one reloads RA from its frame before returning so the caller's return
    /// address survives nested calls.
    /// </summary>
    public static class SoTN_w0_018 {
        /// <summary>
        /// Clears the entity block at A0. If bit 23 (8388608) of the flags word at offset 52 is
        /// set, it first calls the function whose address is stored at a fixed word, passing the
        /// word at offset 100. It then zeroes 47 consecutive words (188 bytes) from the block
        /// start. S0 keeps the block pointer across the call and is restored from the frame with RA
        /// before return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntity_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 24);
            ram.WriteU32((U32)(c.SP + 16), (U32)c.S0);
            c.S0 = (U32)(c.A0 + 0);
            ram.WriteU32((U32)(c.SP + 20), (U32)c.RA);
            // The flag test must happen before the zeroing loop, because that loop clears offset
            // 52 along with the rest of the block.
            c.V0 = ram.ReadU32((U32)(c.S0 + 52));
            c.V1 = (U32)8388608;
            c.V0 = (U32)(c.V0 & c.V1);
            if (c.V0 != 0) {
                c.V0 = (U32)2147745792;
                c.V0 = ram.ReadU32((U32)(c.V0 - 14412));
                c.A0 = ram.ReadU32((U32)(c.S0 + 100));
                c.RA = 0x8017A778;
                Call(c, ram, c.V0);
            }
            // V1 counts stores from 0, and the store comes before the compare. Counts 0 through 46
            // therefore give exactly 47 words, and the last store lands at offset 46 * 4 = 184.
            c.A0 = (U32)(c.S0 + 0);
            c.A1 = (U32)(0 | 47);
            c.V1 = (U32)(0 + 0);
            while (true) {
                Interrupts.Poll(c, ram);
                ram.WriteU32((U32)c.A0, (U32)0);
                c.V1 = (U32)(c.V1 + 1);
                c.V0 = ((I32)c.V1 < (I32)c.A1) ? 1U : 0U;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = (U32)(c.A0 + 4);
            }
            c.A0 = (U32)(c.A0 + 4);
            c.RA = ram.ReadU32((U32)(c.SP + 20));
            c.S0 = ram.ReadU32((U32)(c.SP + 16));
            c.SP = (U32)(c.SP + 24);
        }

        /// <summary>
        /// Copies a 16-bit table chosen by A0 into a buffer and uploads it with LoadImage. A0 * 4
        /// indexes a pointer table at a fixed address, and the selector word picks a 768-byte slice
        /// of the destination. For selector 1: 1 &lt;&lt; 1 = 2, plus 1 gives 3, and &lt;&lt; 8
        /// gives 768 bytes past the buffer base. A null table entry skips both the copy and the
        /// upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void LoadWeaponPalette_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 32);
            c.V1 = (U32)2149056512;
            c.V1 = ram.ReadU32((U32)(c.V1 - 22728));
            c.A0 = (U32)(c.A0 << 2);
            ram.WriteU32((U32)(c.SP + 24), (U32)c.RA);
            c.At = (U32)2149056512;
            c.At = (U32)(c.At + c.A0);
            // At holds the high address plus the scaled index, so this single load reads the table
            // entry; index 2 reads 8 bytes past the table start.
            c.A1 = ram.ReadU32((U32)(c.At - 22736));
            c.V0 = (U32)(c.V1 << 1);
            c.V0 = (U32)(c.V0 + c.V1);
            c.V0 = (U32)(c.V0 << 8);
            c.V1 = (U32)2147942400;
            c.V1 = (U32)(c.V1 - 4660);
            if (c.A1 == 0) {
                c.V1 = (U32)(c.V0 + c.V1);
            } else {
                c.V1 = (U32)(c.V0 + c.V1);
                c.A0 = (U32)(0 + 0);
                // Copies 384 halfwords (768 bytes), with source and destination each stepping by
                // 2. The compare follows the store, so exactly 384 values are written.
                while (true) {
                    Interrupts.Poll(c, ram);
                    c.V0 = ram.ReadU16((U32)c.A1);
                    c.A1 = (U32)(c.A1 + 2);
                    c.A0 = (U32)(c.A0 + 1);
                    ram.WriteU16((U32)(c.V1 + 0), (U16)(c.V0 >> 0));
                    c.V0 = ((I32)c.A0 < (I32)384) ? 1U : 0U;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = (U32)(c.V1 + 2);
                }
                // Builds a four-halfword rectangle on the stack at SP+16 (x 0, y 241, width 256,
                // height 3) in libgpu RECT order. A1 is the buffer base without the selector
                // offset, so LoadImage reads from the start of the buffer.
                c.V1 = (U32)(c.V1 + 2);
                c.V0 = (U32)(0 + 256);
                ram.WriteU16((U32)(c.SP + 20), (U16)(c.V0 >> 0));
                c.V0 = (U32)(0 + 3);
                ram.WriteU16((U32)(c.SP + 22), (U16)(c.V0 >> 0));
                c.V0 = (U32)(0 + 241);
                c.A0 = (U32)(c.SP + 16);
                c.A1 = (U32)2147942400;
                c.A1 = (U32)(c.A1 - 4660);
                ram.WriteU16((U32)(c.SP + 16), (U16)(0 >> 0));
                ram.WriteU16((U32)(c.SP + 18), (U16)(c.V0 >> 0));
                c.RA = 0x8017A834;
                SoTN_main.LoadImage(c, ram);
            }
            // RA is reloaded from the frame because the LoadImage call replaced it. The null-entry
            // path reloads it too, and gets back the same value.
            c.RA = ram.ReadU32((U32)(c.SP + 24));
            c.SP = (U32)(c.SP + 32);
        }

        /// <summary>
        /// Starts partway through a routine and relies on its caller's setup. V0 must hold the byte
        /// offset, V1 the buffer base plus 4660, A1 the source pointer, and a 32-byte frame with RA
        /// at SP+24 must already be in place. It then runs the same copy and LoadImage upload as
        /// LoadWeaponPalette and pops that frame. Without that frame, RA would come from the wrong
        /// slot and SP would move by 32 bytes more than the caller expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_8017A7DC_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = (U32)(c.V1 - 4660);
            if (c.A1 == 0) {
                c.V1 = (U32)(c.V0 + c.V1);
            } else {
                c.V1 = (U32)(c.V0 + c.V1);
                c.A0 = (U32)(0 + 0);
                while (true) {
                    Interrupts.Poll(c, ram);
                    c.V0 = ram.ReadU16((U32)c.A1);
                    c.A1 = (U32)(c.A1 + 2);
                    c.A0 = (U32)(c.A0 + 1);
                    ram.WriteU16((U32)(c.V1 + 0), (U16)(c.V0 >> 0));
                    c.V0 = ((I32)c.A0 < (I32)384) ? 1U : 0U;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = (U32)(c.V1 + 2);
                }
                c.V1 = (U32)(c.V1 + 2);
                c.V0 = (U32)(0 + 256);
                ram.WriteU16((U32)(c.SP + 20), (U16)(c.V0 >> 0));
                c.V0 = (U32)(0 + 3);
                ram.WriteU16((U32)(c.SP + 22), (U16)(c.V0 >> 0));
                c.V0 = (U32)(0 + 241);
                c.A0 = (U32)(c.SP + 16);
                c.A1 = (U32)2147942400;
                c.A1 = (U32)(c.A1 - 4660);
                ram.WriteU16((U32)(c.SP + 16), (U16)(0 >> 0));
                ram.WriteU16((U32)(c.SP + 18), (U16)(c.V0 >> 0));
                c.RA = 0x8017A834;
                SoTN_main.LoadImage(c, ram);
            }
            c.RA = ram.ReadU32((U32)(c.SP + 24));
            c.SP = (U32)(c.SP + 32);
        }

        /// <summary>
        /// Stores A0 into a slot of the structure whose pointer sits at a fixed word. The slot is
        /// offset 64 when the selector word is zero, and 72 (64 + 8) otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank1_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = (U32)2147745792;
            c.V1 = ram.ReadU32((U32)(c.V1 - 14456));
            c.V0 = (U32)2149056512;
            c.V0 = ram.ReadU32((U32)(c.V0 - 22728));
            if (c.V0 == 0) {
                c.V1 = (U32)(c.V1 + 64);
            } else {
                c.V1 = (U32)(c.V1 + 64);
                c.V1 = (U32)(c.V1 + 8);
            }
            ram.WriteU32((U32)(c.V1 + 0), (U32)c.A0);
        }

        /// <summary>
        /// Same selection as SetSpriteBank1, but the slot is offset 68 when the selector word is
        /// zero and 76 (68 + 8) otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank2_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = (U32)2147745792;
            c.V1 = ram.ReadU32((U32)(c.V1 - 14456));
            c.V0 = (U32)2149056512;
            c.V0 = ram.ReadU32((U32)(c.V0 - 22728));
            if (c.V0 == 0) {
                c.V1 = (U32)(c.V1 + 68);
            } else {
                c.V1 = (U32)(c.V1 + 68);
                c.V1 = (U32)(c.V1 + 8);
            }
            ram.WriteU32((U32)(c.V1 + 0), (U32)c.A0);
        }

        /// <summary>
        /// Stores the low byte of A0 at offset 172 of the entity reached through a fixed pointer
        /// word, then zeroes the halfwords at offsets 80 and 82. The pointer is read again before
        /// the zeroing, so both writes go through the word's current value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponAnimation_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V0 = (U32)2147942400;
            c.V0 = ram.ReadU32((U32)(c.V0 - 15432));
            ram.WriteU8((U32)(c.V0 + 172), (byte)(c.A0 >> 0));
            c.V0 = (U32)2147942400;
            c.V0 = ram.ReadU32((U32)(c.V0 - 15432));
            ram.WriteU16((U32)(c.V0 + 82), (U16)(0 >> 0));
            ram.WriteU16((U32)(c.V0 + 80), (U16)(0 >> 0));
        }

        /// <summary>
        /// Moves the signed word at offset 8 of that entity toward zero by A0 without letting it
        /// cross zero. Negative values get A0 added and non-negative values get A0 subtracted; a
        /// result that passes zero is stored and then overwritten with 0. With A0 = 2000: -5000
        /// becomes -3000, -1000 ends as 0 rather than 1000, and 500 ends as 0 rather than -1500. A
        /// value of exactly 0 takes the subtract path and stays 0 for any positive A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateX_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = (U32)2147942400;
            c.V1 = ram.ReadU32((U32)(c.V1 - 15432));
            c.V0 = ram.ReadU32((U32)(c.V1 + 8));
            if ((I32)c.V0 < (I32)0) {
                c.V0 = (U32)(c.A0 + c.V0);
                // The test is less-than-or-equal, so a result landing exactly on zero is stored as
                // is.
                if ((I32)c.V0 <= (I32)0) {
                    ram.WriteU32((U32)(c.V1 + 8), (U32)c.V0);
                    return;
                }
                ram.WriteU32((U32)(c.V1 + 8), (U32)c.V0);
                ram.WriteU32((U32)(c.V1 + 8), (U32)(0 >> 0));
                return;
            }
            c.V0 = (U32)(c.V0 - c.A0);
            if ((I32)c.V0 >= (I32)0) {
                ram.WriteU32((U32)(c.V1 + 8), (U32)c.V0);
                return;
            }
            ram.WriteU32((U32)(c.V1 + 8), (U32)c.V0);
            ram.WriteU32((U32)(c.V1 + 8), (U32)(0 >> 0));
        }

        /// <summary>
        /// Same clamp toward zero as DecelerateX, applied to the signed word at offset 12 of the
        /// same entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateY_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V1 = (U32)2147942400;
            c.V1 = ram.ReadU32((U32)(c.V1 - 15432));
            c.V0 = ram.ReadU32((U32)(c.V1 + 12));
            if ((I32)c.V0 < (I32)0) {
                c.V0 = (U32)(c.A0 + c.V0);
                if ((I32)c.V0 <= (I32)0) {
                    ram.WriteU32((U32)(c.V1 + 12), (U32)c.V0);
                    return;
                }
                ram.WriteU32((U32)(c.V1 + 12), (U32)c.V0);
                ram.WriteU32((U32)(c.V1 + 12), (U32)(0 >> 0));
                return;
            }
            c.V0 = (U32)(c.V0 - c.A0);
            if ((I32)c.V0 >= (I32)0) {
                ram.WriteU32((U32)(c.V1 + 12), (U32)c.V0);
                return;
            }
            ram.WriteU32((U32)(c.V1 + 12), (U32)c.V0);
            ram.WriteU32((U32)(c.V1 + 12), (U32)(0 >> 0));
        }

        /// <summary>
        /// Writes A0 to offset 8 of the entity reached through the fixed pointer word, negated when
        /// the halfword at offset 20 is exactly 1. For example, A0 = 98304 is stored as -98304 when
        /// that halfword is 1, and as 98304 for any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpeedX_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.A1 = (U32)2147942400;
            c.A1 = ram.ReadU32((U32)(c.A1 - 15432));
            c.V1 = ram.ReadU16((U32)(c.A1 + 20));
            c.V0 = (U32)(0 + 1);
            if (c.V1 == c.V0) {
                c.A0 = (U32)(0 - c.A0);
            }
            ram.WriteU32((U32)(c.A1 + 8), (U32)c.A0);
        }

        /// <summary>
        /// Chooses a teardown by the value in A0. A0 = 0 destroys the entity block at a fixed
        /// address. A0 = 1 destroys that same block only when a halfword at another fixed address
        /// is nonzero, then clears that halfword. Any other value does nothing. S0 carries the
        /// argument across the call, which works because DestroyEntity saves and restores S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntityWeapon_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 24);
            ram.WriteU32((U32)(c.SP + 16), (U32)c.S0);
            c.S0 = (U32)(c.A0 + 0);
            if (c.S0 != 0) {
                ram.WriteU32((U32)(c.SP + 20), (U32)c.RA);
            } else {
                ram.WriteU32((U32)(c.SP + 20), (U32)c.RA);
                c.A0 = (U32)2147942400;
                c.A0 = (U32)(c.A0 + 16280);
                c.RA = 0x8017A998;
                DestroyEntity_w0_018(c, ram);
            }
            c.V0 = (U32)(0 + 1);
            // This compare uses S0, the original argument, so after the A0 = 0 path it is false
            // and nothing more happens.
            if (c.S0 == c.V0) {
                c.S0 = (U32)2147942400;
                // S0 now holds the flag's address because the argument is no longer needed; the
                // caller's S0 comes back from the frame on exit.
                c.S0 = (U32)(c.S0 + 12136);
                c.V0 = ram.ReadU16((U32)c.S0);
                if (c.V0 != 0) {
                    c.A0 = (U32)2147942400;
                    c.A0 = (U32)(c.A0 + 16280);
                    c.RA = 0x8017A9CC;
                    DestroyEntity_w0_018(c, ram);
                    // The flag is cleared after the teardown, so a second call with 1 finds it
                    // zero and skips the destroy.
                    ram.WriteU16((U32)(c.S0 + 0), (U16)(0 >> 0));
                }
            }
            c.RA = ram.ReadU32((U32)(c.SP + 20));
            c.S0 = ram.ReadU32((U32)(c.SP + 16));
            c.SP = (U32)(c.SP + 24);
        }

        /// <summary>
        /// Fills a stack buffer at SP+16 by calling a function read from a fixed word, passing the
        /// selector word, the buffer address and the sign-extended halfword at offset 174 of the
        /// entity in A0. It then copies parts of that buffer into the entity according to the mode
        /// in A1. Modes 0 and 1 copy seven fields and then call a second pointed-to function on the
        /// entity. Mode 2 copies only one halfword, and negative modes or modes above 2 copy
        /// nothing. The buffer lies between SP+16 and the saved S0 at SP+72, so the callee has 56
        /// bytes to fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponProperties_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 88);
            ram.WriteU32((U32)(c.SP + 72), (U32)c.S0);
            c.S0 = (U32)(c.A0 + 0);
            c.A0 = (U32)2149056512;
            c.A0 = ram.ReadU32((U32)(c.A0 - 22728));
            c.V0 = (U32)2147745792;
            c.V0 = ram.ReadU32((U32)(c.V0 - 14384));
            ram.WriteU32((U32)(c.SP + 76), (U32)c.S1);
            c.S1 = (U32)(c.A1 + 0);
            ram.WriteU32((U32)(c.SP + 80), (U32)c.RA);
            c.A2 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 174)));
            c.A1 = (U32)(c.SP + 16);
            c.RA = 0x8017AA18;
            Call(c, ram, c.V0);
            // Signed test: a negative mode skips both copy branches, although the fill call above
            // has already run.
            if ((I32)c.S1 < (I32)0) {
                c.V0 = ((I32)c.S1 < (I32)2) ? 1U : 0U;
            } else {
                c.V0 = ((I32)c.S1 < (I32)2) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = (U32)(0 + 2);
                    // Offsets are relative to SP, so SP+24 is byte 8 of the filled buffer and goes
                    // to entity offset 64. Likewise SP+56 is byte 40 and lands in entity offset
                    // 60.
                    c.V0 = ram.ReadU16((U32)(c.SP + 24));
                    ram.WriteU16((U32)(c.S0 + 64), (U16)(c.V0 >> 0));
                    c.V0 = ram.ReadU16((U32)(c.SP + 28));
                    ram.WriteU16((U32)(c.S0 + 66), (U16)(c.V0 >> 0));
                    c.V0 = ram.ReadU16((U32)(c.SP + 56));
                    ram.WriteU16((U32)(c.S0 + 60), (U16)(c.V0 >> 0));
                    c.V0 = ram.ReadU8((U32)(c.SP + 42));
                    ram.WriteU8((U32)(c.S0 + 73), (byte)(c.V0 >> 0));
                    c.V0 = ram.ReadU16((U32)(c.SP + 54));
                    ram.WriteU16((U32)(c.S0 + 88), (U16)(c.V0 >> 0));
                    c.V0 = ram.ReadU16((U32)(c.SP + 58));
                    ram.WriteU16((U32)(c.S0 + 106), (U16)(c.V0 >> 0));
                    c.V0 = ram.ReadU16((U32)(c.SP + 64));
                    ram.WriteU16((U32)(c.S0 + 50), (U16)(c.V0 >> 0));
                    // The second pointed-to call comes after the copies, so it sees the updated
                    // entity fields.
                    c.V0 = (U32)2147745792;
                    c.V0 = ram.ReadU32((U32)(c.V0 - 14332));
                    c.A0 = (U32)(c.S0 + 0);
                    c.RA = 0x8017AAA0;
                    Call(c, ram, c.V0);
                } else {
                    c.V0 = (U32)(0 + 2);
                    if (c.S1 == c.V0) {
                        c.V0 = ram.ReadU16((U32)(c.SP + 24));
                        ram.WriteU16((U32)(c.S0 + 64), (U16)(c.V0 >> 0));
                    }
                }
            }
            // Runs for every mode: when offset 60 holds 4, offset 64 is forced to 255, overriding
            // any copied value. In modes 0 and 1, offset 60 was just copied from the buffer, so
            // this check uses the new value.
            c.V1 = ram.ReadU16((U32)(c.S0 + 60));
            c.V0 = (U32)(0 + 4);
            if (c.V1 != c.V0) {
                c.V0 = (U32)(0 + 255);
            } else {
                c.V0 = (U32)(0 + 255);
                ram.WriteU16((U32)(c.S0 + 64), (U16)(c.V0 >> 0));
            }
            c.RA = ram.ReadU32((U32)(c.SP + 80));
            c.S1 = ram.ReadU32((U32)(c.SP + 76));
            c.S0 = ram.ReadU32((U32)(c.SP + 72));
            c.SP = (U32)(c.SP + 88);
        }

        /// <summary>
        /// Renders one debug frame. It advances a fixed pointer word to the next element of a
        /// chain; each element holds its successor at +0, a draw environment at +4 and a display
        /// environment at +96. It prints the caller's A0 text with FntPrint and a second fixed text
        /// only on some frames. Then it waits with DrawSync and VSync, applies both environments
        /// and flushes the font stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DebugShowWaitInfo_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.V0 = (U32)2147942400;
            c.V0 = ram.ReadU32((U32)(c.V0 - 15492));
            c.SP = (U32)(c.SP - 24);
            ram.WriteU32((U32)(c.SP + 16), (U32)c.RA);
            // Loads the successor pointer and stores it back into the same word, so consecutive
            // calls walk the chain; two elements that point at each other would alternate.
            c.V0 = ram.ReadU32((U32)(c.V0 + 0));
            c.At = (U32)2147942400;
            ram.WriteU32((U32)(c.At - 15492), (U32)c.V0);
            c.RA = 0x8017AB04;
            SoTN_main.FntPrint(c, ram);
            c.V0 = (U32)2149056512;
            // The counter is incremented, but the test uses its old value. Bit 2 is set for old
            // counts 4 to 7, 12 to 15 and so on, so the second text appears in runs of four frames
            // out of every eight.
            c.V0 = ram.ReadU32((U32)(c.V0 - 20044));
            c.V1 = (U32)(c.V0 + 1);
            c.V0 = (U32)(c.V0 & 4);
            c.At = (U32)2149056512;
            ram.WriteU32((U32)(c.At - 20044), (U32)c.V1);
            if (c.V0 != 0) {
                c.A0 = (U32)2149056512;
                c.A0 = (U32)(c.A0 - 22724);
                c.RA = 0x8017AB38;
                SoTN_main.FntPrint(c, ram);
            }
            // DrawSync(0) waits for queued drawing to finish and VSync(0) waits for the next
            // vertical blank, so the environments below change only between frames.
            c.A0 = (U32)(0 + 0);
            c.RA = 0x8017AB40;
            SoTN_main.DrawSync(c, ram);
            c.A0 = (U32)(0 + 0);
            c.RA = 0x8017AB48;
            SoTN_main.VSync(c, ram);
            c.A0 = (U32)2147942400;
            c.A0 = ram.ReadU32((U32)(c.A0 - 15492));
            c.A0 = (U32)(c.A0 + 4);
            c.RA = 0x8017AB58;
            SoTN_main.PutDrawEnv(c, ram);
            c.A0 = (U32)2147942400;
            c.A0 = ram.ReadU32((U32)(c.A0 - 15492));
            c.A0 = (U32)(c.A0 + 96);
            c.RA = 0x8017AB68;
            SoTN_main.PutDispEnv(c, ram);
            // FntFlush with -1 flushes the current print stream, drawing the text queued by the
            // FntPrint calls above.
            c.A0 = uint.MaxValue;
            c.RA = 0x8017AB70;
            SoTN_main.FntFlush(c, ram);
            c.RA = ram.ReadU32((U32)(c.SP + 16));
            c.SP = (U32)(c.SP + 24);
        }

        /// <summary>
        /// Blocks until a fresh pad press. The first loop runs while PadRead(0) reports any button,
        /// so it waits for release; the second runs while PadRead(0) reports none, so it waits for
        /// a press. Each pass calls DebugShowWaitInfo with the A0 text kept in S0, so the screen
        /// keeps updating and every pass lasts at least one vertical blank. V0 still holds the
        /// nonzero PadRead value on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DebugInputWait_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 24);
            ram.WriteU32((U32)(c.SP + 16), (U32)c.S0);
            c.S0 = (U32)(c.A0 + 0);
            ram.WriteU32((U32)(c.SP + 20), (U32)c.RA);
            while (true) {
                Interrupts.Poll(c, ram);
                c.A0 = (U32)(0 + 0);
                c.RA = 0x8017AB98;
                SoTN_main.PadRead(c, ram);
                if (c.V0 == 0) {
                    break;
                }
                // A0 is reloaded from S0 before each display call because PadRead was just given 0
                // in A0.
                c.A0 = (U32)(c.S0 + 0);
                c.RA = 0x8017ABA8;
                DebugShowWaitInfo_w0_018(c, ram);
            }
            while (true) {
                Interrupts.Poll(c, ram);
                c.A0 = (U32)(0 + 0);
                c.RA = 0x8017ABB8;
                SoTN_main.PadRead(c, ram);
                if (c.V0 != 0) {
                    break;
                }
                c.A0 = (U32)(c.S0 + 0);
                c.RA = 0x8017ABC8;
                DebugShowWaitInfo_w0_018(c, ram);
            }
            c.RA = ram.ReadU32((U32)(c.SP + 20));
            c.S0 = ram.ReadU32((U32)(c.SP + 16));
            c.SP = (U32)(c.SP + 24);
        }

        /// <summary>
        /// Per-frame update of the entity in A0, driven by the step halfword at offset 44; every
        /// call first zeroes offset 60. Step 0 places and configures the entity and advances at
        /// once. Step 1 waits until the signed halfword at 82 turns negative, then arms a 71-frame
        /// timer at offset 124. Step 2 counts that timer down, making a pointed-to call on some
        /// frames, and on zero prepares offsets 26 and 28 with a 14-frame timer. Step 3 animates
        /// those values and destroys the entity when the timer ends; steps above 3 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponAttack_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 32);
            ram.WriteU32((U32)(c.SP + 24), (U32)c.S0);
            c.S0 = (U32)(c.A0 + 0);
            ram.WriteU32((U32)(c.SP + 28), (U32)c.RA);
            c.V1 = ram.ReadU16((U32)(c.S0 + 44));
            c.V0 = (U32)(0 + 1);
            if (c.V1 == c.V0) {
                ram.WriteU16((U32)(c.S0 + 60), (U16)(0 >> 0));
                // Step 1 stays put while offset 82 is zero or positive; because the read is
                // signed, stored values of 32768 and above count as negative.
                c.V0 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 82)));
                if ((I32)c.V0 >= (I32)0) {
                    c.V0 = (U32)(0 + 48);
                } else {
                    c.V0 = (U32)(0 + 48);
                    // Sets byte 24 to 48, points offset 76 at a fixed address, clears offsets 80
                    // and 82, and sets the offset-124 timer to 71. Three pointed-to calls follow,
                    // with 5, 3 and 1589 in A0.
                    ram.WriteU8((U32)(c.S0 + 24), (byte)(c.V0 >> 0));
                    c.V0 = (U32)2149056512;
                    c.V0 = (U32)(c.V0 - 22812);
                    ram.WriteU32((U32)(c.S0 + 76), (U32)c.V0);
                    c.V0 = (U32)(0 + 71);
                    ram.WriteU16((U32)(c.S0 + 80), (U16)(0 >> 0));
                    ram.WriteU16((U32)(c.S0 + 82), (U16)(0 >> 0));
                    ram.WriteU16((U32)(c.S0 + 124), (U16)(c.V0 >> 0));
                    c.V0 = (U32)2147745792;
                    c.V0 = ram.ReadU32((U32)(c.V0 - 14308));
                    c.A0 = (U32)(0 + 5);
                    c.RA = 0x8017AD54;
                    Call(c, ram, c.V0);
                    c.V0 = (U32)2147745792;
                    c.V0 = ram.ReadU32((U32)(c.V0 - 14400));
                    c.A0 = (U32)(0 + 3);
                    c.RA = 0x8017AD68;
                    Call(c, ram, c.V0);
                    c.V0 = (U32)2147745792;
                    c.V0 = ram.ReadU32((U32)(c.V0 - 14372));
                    c.A0 = (U32)(0 + 1589);
                    c.RA = 0x8017AD7C;
                    Call(c, ram, c.V0);
                    c.V0 = ram.ReadU16((U32)(c.S0 + 44));
                    c.V0 = (U32)(c.V0 + 1);
                    ram.WriteU16((U32)(c.S0 + 44), (U16)(c.V0 >> 0));
                }
            } else {
                ram.WriteU16((U32)(c.S0 + 60), (U16)(0 >> 0));
                c.V0 = ((I32)c.V1 < (I32)2) ? 1U : 0U;
                if (c.V0 != 0) {
                    // Step 0 copies two halfwords from fixed addresses into offsets 2 and 6, the
                    // second reduced by 56, then selects a sprite bank entry through
                    // SetSpriteBank1.
                    if (c.V1 == 0) {
                        c.V0 = (U32)2147942400;
                        c.V0 = ram.ReadU16((U32)(c.V0 + 13274));
                        ram.WriteU16((U32)(c.S0 + 2), (U16)(c.V0 >> 0));
                        c.V0 = (U32)2147942400;
                        c.V0 = ram.ReadU16((U32)(c.V0 + 13278));
                        c.A0 = (U32)2149056512;
                        c.A0 = (U32)(c.A0 - 24512);
                        c.V0 = (U32)(c.V0 - 56);
                        ram.WriteU16((U32)(c.S0 + 6), (U16)(c.V0 >> 0));
                        c.RA = 0x8017AC68;
                        SetSpriteBank1_w0_018(c, ram);
                        c.V1 = (U32)2149056512;
                        c.V1 = ram.ReadU32((U32)(c.V1 - 22728));
                        c.V0 = (U32)(0 + 4294934544);
                        // Offsets 84, 90 and 22 get base values, with 90 = 100 and 22 = 272. When
                        // the selector word is nonzero, 84 rises by 2, 90 becomes 102 and 22
                        // becomes 296.
                        ram.WriteU16((U32)(c.S0 + 84), (U16)(c.V0 >> 0));
                        c.V0 = (U32)(0 + 272);
                        ram.WriteU16((U32)(c.S0 + 22), (U16)(c.V0 >> 0));
                        c.V0 = (U32)(0 + 100);
                        if (c.V1 == 0) {
                            ram.WriteU16((U32)(c.S0 + 90), (U16)(c.V0 >> 0));
                        } else {
                            ram.WriteU16((U32)(c.S0 + 90), (U16)(c.V0 >> 0));
                            c.V0 = ram.ReadU16((U32)(c.S0 + 84));
                            c.V1 = ram.ReadU16((U32)(c.S0 + 90));
                            c.V0 = (U32)(c.V0 + 2);
                            ram.WriteU16((U32)(c.S0 + 84), (U16)(c.V0 >> 0));
                            c.V0 = ram.ReadU16((U32)(c.S0 + 22));
                            c.V1 = (U32)(c.V1 + 2);
                            ram.WriteU16((U32)(c.S0 + 90), (U16)(c.V1 >> 0));
                            c.V0 = (U32)(c.V0 + 24);
                            ram.WriteU16((U32)(c.S0 + 22), (U16)(c.V0 >> 0));
                        }
                        c.A0 = (U32)(c.S0 + 0);
                        c.A1 = (U32)(0 + 1);
                        c.V0 = (U32)68157440;
                        // Clears offset 20 and sets the flags word at 52. Offset 36 becomes a
                        // halfword from a fixed address minus 4. The routine at a fixed code
                        // address is then called with A0 = entity and A1 = 1.
                        ram.WriteU16((U32)(c.S0 + 20), (U16)(0 >> 0));
                        ram.WriteU32((U32)(c.S0 + 52), (U32)c.V0);
                        c.V0 = (U32)2147942400;
                        c.V0 = ram.ReadU16((U32)(c.V0 + 13308));
                        c.V1 = (U32)2149056512;
                        c.V1 = (U32)(c.V1 - 22872);
                        ram.WriteU32((U32)(c.S0 + 76), (U32)c.V1);
                        c.V0 = (U32)(c.V0 - 4);
                        ram.WriteU16((U32)(c.S0 + 36), (U16)(c.V0 >> 0));
                        c.RA = 0x8017ACE4;
                        Call(c, ram, 2149034468);
                        c.V0 = (U32)2147745792;
                        c.V0 = ram.ReadU32((U32)(c.V0 - 14372));
                        c.A0 = (U32)(0 + 1642);
                        c.RA = 0x8017ACF8;
                        Call(c, ram, c.V0);
                        // Writes 4 to a halfword at a fixed address, then advances the step to 1
                        // so this setup runs only once.
                        c.V0 = (U32)(0 + 4);
                        c.At = (U32)2147942400;
                        ram.WriteU16((U32)(c.At + 12056), (U16)(c.V0 >> 0));
                        c.V0 = ram.ReadU16((U32)(c.S0 + 44));
                        c.V0 = (U32)(c.V0 + 1);
                        ram.WriteU16((U32)(c.S0 + 44), (U16)(c.V0 >> 0));
                    }
                } else {
                    c.V0 = (U32)(0 + 2);
                    if (c.V1 == c.V0) {
                        // Step 2 tests the timer before decrementing it, so starting from 71 the
                        // tested values run from 71 down to 1. Those with the low three bits clear
                        // and at least 9 are 64, 56, 48, 40, 32, 24 and 16, giving seven calls.
                        c.V0 = (U32)(0 + 3);
                        c.V0 = ram.ReadU16((U32)(c.S0 + 124));
                        c.V0 = (U32)(c.V0 & 7);
                        if (c.V0 == 0) {
                            c.V0 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 124)));
                            c.V0 = ((I32)c.V0 < (I32)9) ? 1U : 0U;
                            if (c.V0 != 0) {
                                c.A0 = (U32)(c.S0 + 0);
                            } else {
                                c.A0 = (U32)(c.S0 + 0);
                                c.A2 = (U32)(0 + 0);
                                c.A1 = (U32)2149056512;
                                c.A1 = ram.ReadU32((U32)(c.A1 - 22728));
                                c.V0 = (U32)2147745792;
                                c.V0 = ram.ReadU32((U32)(c.V0 - 14348));
                                // A1 encodes the selector as ((selector + 1) << 12) | 56, for
                                // example 4152 for selector 0 and 8248 for selector 1.
                                c.A1 = (U32)(c.A1 + 1);
                                c.A1 = (U32)(c.A1 << 12);
                                c.A1 = (U32)(c.A1 | 56);
                                c.RA = 0x8017ADD4;
                                Call(c, ram, c.V0);
                                // Only a nonzero result from that call leads to the pointed-to
                                // call with 6 and the fixed-address routine with A1 = 0.
                                if (c.V0 != 0) {
                                    c.V0 = (U32)2147745792;
                                    c.V0 = ram.ReadU32((U32)(c.V0 - 14308));
                                    c.A0 = (U32)(0 + 6);
                                    c.RA = 0x8017ADF0;
                                    Call(c, ram, c.V0);
                                    c.A0 = (U32)(c.S0 + 0);
                                    c.A1 = (U32)(0 + 0);
                                    c.RA = 0x8017ADFC;
                                    Call(c, ram, 2149034468);
                                }
                            }
                        }
                        c.V0 = ram.ReadU16((U32)(c.S0 + 124));
                        c.V0 = (U32)(c.V0 - 1);
                        ram.WriteU16((U32)(c.S0 + 124), (U16)(c.V0 >> 0));
                        // Shifting left by 16 tests only the low halfword, so the timer ends when
                        // the stored 16-bit value reaches zero.
                        c.V0 = (U32)(c.V0 << 16);
                        if (c.V0 != 0) {
                            c.V0 = (U32)(0 + 3);
                        } else {
                            // On expiry, byte 25 becomes 3, offsets 26 and 28 both become 256, the
                            // timer is set to 14 frames, and the step becomes 3.
                            c.V0 = (U32)(0 + 3);
                            ram.WriteU8((U32)(c.S0 + 25), (byte)(c.V0 >> 0));
                            c.V0 = (U32)(0 + 256);
                            ram.WriteU16((U32)(c.S0 + 28), (U16)(c.V0 >> 0));
                            ram.WriteU16((U32)(c.S0 + 26), (U16)(c.V0 >> 0));
                            c.V0 = ram.ReadU16((U32)(c.S0 + 44));
                            c.V1 = (U32)(0 + 14);
                            ram.WriteU16((U32)(c.S0 + 124), (U16)(c.V1 >> 0));
                            c.V0 = (U32)(c.V0 + 1);
                            ram.WriteU16((U32)(c.S0 + 44), (U16)(c.V0 >> 0));
                        }
                    } else {
                        c.V0 = (U32)(0 + 3);
                        if (c.V1 == c.V0) {
                            // Step 3 shrinks offset 26 by 32 each frame. Offset 28 grows by 192
                            // only while its value before the update is below 1024, so from 256 it
                            // goes 448, 640, 832, 1024 and then stays.
                            c.V0 = ram.ReadU16((U32)(c.S0 + 26));
                            c.V1 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 28)));
                            c.V0 = (U32)(c.V0 - 32);
                            ram.WriteU16((U32)(c.S0 + 26), (U16)(c.V0 >> 0));
                            c.V0 = (U32)(c.V1 + 0);
                            c.V1 = ((I32)c.V1 < (I32)1024) ? 1U : 0U;
                            if (c.V1 == 0) {
                                c.V0 = (U32)(c.V0 + 192);
                            } else {
                                c.V0 = (U32)(c.V0 + 192);
                                ram.WriteU16((U32)(c.S0 + 28), (U16)(c.V0 >> 0));
                            }
                            // From 256, offset 26 reaches 64 on the sixth frame, which sets offset
                            // 32 and triggers the pointed-to call with 1590 and the other one with
                            // A1 = 786436. On the seventh frame it is 32, which writes offset 22.
                            c.V1 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 26)));
                            c.V0 = (U32)(0 + 64);
                            if (c.V1 != c.V0) {
                                c.V0 = (U32)(0 + 32);
                            } else {
                                c.V0 = (U32)(0 + 32);
                                c.V0 = (U32)(0 + 1);
                                ram.WriteU16((U32)(c.S0 + 32), (U16)(c.V0 >> 0));
                                c.V0 = (U32)2147745792;
                                c.V0 = ram.ReadU32((U32)(c.V0 - 14372));
                                c.A0 = (U32)(0 + 1590);
                                c.RA = 0x8017AE90;
                                Call(c, ram, c.V0);
                                c.A0 = (U32)(c.S0 + 0);
                                c.A1 = (U32)786432;
                                c.A1 = (U32)(c.A1 | 4);
                                c.V0 = (U32)2147745792;
                                c.V0 = ram.ReadU32((U32)(c.V0 - 14348));
                                c.A2 = (U32)(0 + 0);
                                c.RA = 0x8017AEB0;
                                Call(c, ram, c.V0);
                                // Offset 26 is read again after the calls, so the compare with 32
                                // uses the stored value rather than a register the calls may have
                                // changed.
                                c.V1 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 26)));
                                c.V0 = (U32)(0 + 32);
                            }
                            if (c.V1 != c.V0) {
                                c.V0 = (U32)(0 + 33119);
                            } else {
                                c.V0 = (U32)(0 + 33119);
                                ram.WriteU16((U32)(c.S0 + 22), (U16)(c.V0 >> 0));
                            }
                            c.V0 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S0 + 26)));
                            // Once offset 26 drops to zero or below it is reset to 6; every later
                            // frame takes 6 - 32 = -26 and resets it to 6 again.
                            if ((I32)c.V0 > (I32)0) {
                                c.V0 = (U32)(0 + 6);
                            } else {
                                c.V0 = (U32)(0 + 6);
                                ram.WriteU16((U32)(c.S0 + 26), (U16)(c.V0 >> 0));
                            }
                            c.V0 = ram.ReadU16((U32)(c.S0 + 124));
                            c.V0 = (U32)(c.V0 - 1);
                            ram.WriteU16((U32)(c.S0 + 124), (U16)(c.V0 >> 0));
                            c.V0 = (U32)(c.V0 << 16);
                            // With the timer started at 14, DestroyEntity runs on the fourteenth
                            // step-3 frame and clears the whole block, including the step field.
                            if (c.V0 == 0) {
                                c.A0 = (U32)(c.S0 + 0);
                                c.RA = 0x8017AEFC;
                                DestroyEntity_w0_018(c, ram);
                            }
                        }
                    }
                }
            }
            c.RA = ram.ReadU32((U32)(c.SP + 28));
            c.S0 = ram.ReadU32((U32)(c.SP + 24));
            c.SP = (U32)(c.SP + 32);
        }

        /// <summary>
        /// Per-frame update of the entity in A0, which lives only while the entity pointed to by
        /// its offset 140 has 72 in its signed halfword at 174; otherwise it destroys itself at
        /// once. Step 0 picks a random direction, sets the velocity and offsets the start position
        /// along it. Step 1 waits out a 6-frame timer. Step 2 grows offset 26 up to 512, mirrors it
        /// into offset 28, and moves the position by the velocity each frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170004_w0_018(CpuContext c, IMemory m) { var ram = (PSMemory)m;
            c.SP = (U32)(c.SP - 40);
            ram.WriteU32((U32)(c.SP + 28), (U32)c.S1);
            c.S1 = (U32)(c.A0 + 0);
            ram.WriteU32((U32)(c.SP + 32), (U32)c.RA);
            ram.WriteU32((U32)(c.SP + 24), (U32)c.S0);
            c.V0 = ram.ReadU32((U32)(c.S1 + 140));
            c.V1 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.V0 + 174)));
            c.V0 = (U32)(0 + 72);
            if (c.V1 != c.V0) {
                c.V0 = (U32)(0 + 1);
                c.RA = 0x8017AF44;
                // A0 is unchanged since entry, because S1 was only copied from it, so this
                // destroys the calling entity itself.
                DestroyEntity_w0_018(c, ram);
            } else {
                c.V0 = (U32)(0 + 1);
                c.V1 = ram.ReadU16((U32)(c.S1 + 44));
                if (c.V1 == c.V0) {
                    c.V0 = ((I32)c.V1 < (I32)2) ? 1U : 0U;
                    // Step 1: the timer at offset 124 counts down and only its low halfword is
                    // tested, so the step advances on the sixth call after step 0 set it to 6.
                    c.V0 = ram.ReadU16((U32)(c.S1 + 124));
                    c.V0 = (U32)(c.V0 - 1);
                    ram.WriteU16((U32)(c.S1 + 124), (U16)(c.V0 >> 0));
                    c.V0 = (U32)(c.V0 << 16);
                    if (c.V0 == 0) {
                        c.V0 = ram.ReadU16((U32)(c.S1 + 44));
                        c.V0 = (U32)(c.V0 + 1);
                        ram.WriteU16((U32)(c.S1 + 44), (U16)(c.V0 >> 0));
                    }
                } else {
                    c.V0 = ((I32)c.V1 < (I32)2) ? 1U : 0U;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            // Step 0 selects a sprite bank entry, then sets offset 84 to one of
                            // two values 2 apart, chosen by the selector word.
                            c.A0 = (U32)2149056512;
                            c.A0 = (U32)(c.A0 - 24512);
                            c.RA = 0x8017AF98;
                            SetSpriteBank1_w0_018(c, ram);
                            c.V1 = (U32)2149056512;
                            c.V1 = ram.ReadU32((U32)(c.V1 - 22728));
                            c.V0 = (U32)(0 + 4294934544);
                            if (c.V1 == 0) {
                                ram.WriteU16((U32)(c.S1 + 84), (U16)(c.V0 >> 0));
                            } else {
                                ram.WriteU16((U32)(c.S1 + 84), (U16)(c.V0 >> 0));
                                c.V0 = (U32)(0 + 4294934546);
                                ram.WriteU16((U32)(c.S1 + 84), (U16)(c.V0 >> 0));
                            }
                            c.V0 = ram.ReadU32((U32)(c.S1 + 140));
                            c.V0 = ram.ReadU16((U32)(c.V0 + 22));
                            // Unsigned compare with 296: this entity's offset 22 becomes 272 when
                            // the parent's is below 296, and 296 otherwise.
                            c.V0 = (c.V0 < 296U) ? 1U : 0U;
                            if (c.V0 != 0) {
                                c.V0 = (U32)(0 + 272);
                            } else {
                                c.V0 = (U32)(0 + 272);
                                c.V0 = (U32)(0 + 296);
                            }
                            ram.WriteU16((U32)(c.S1 + 22), (U16)(c.V0 >> 0));
                            c.V0 = ram.ReadU32((U32)(c.S1 + 140));
                            c.V1 = ram.ReadU16((U32)(c.V0 + 90));
                            c.V0 = (U32)135266304;
                            // Copies the parent's offset 90 and sets bytes 24 and 25 to 48 and 3.
                            // Offsets 26 and 28 both become 256, offset 36 becomes a fixed
                            // halfword minus 2, and offset 76 points at a fixed address.
                            ram.WriteU16((U32)(c.S1 + 20), (U16)(0 >> 0));
                            ram.WriteU32((U32)(c.S1 + 52), (U32)c.V0);
                            ram.WriteU16((U32)(c.S1 + 90), (U16)(c.V1 >> 0));
                            c.V1 = (U32)2147942400;
                            c.V1 = ram.ReadU16((U32)(c.V1 + 13308));
                            c.V0 = (U32)(0 + 48);
                            ram.WriteU8((U32)(c.S1 + 24), (byte)(c.V0 >> 0));
                            c.V0 = (U32)(0 + 3);
                            ram.WriteU8((U32)(c.S1 + 25), (byte)(c.V0 >> 0));
                            c.V0 = (U32)2149056512;
                            c.V0 = (U32)(c.V0 - 22748);
                            ram.WriteU32((U32)(c.S1 + 76), (U32)c.V0);
                            c.V0 = (U32)(0 + 256);
                            ram.WriteU16((U32)(c.S1 + 28), (U16)(c.V0 >> 0));
                            ram.WriteU16((U32)(c.S1 + 26), (U16)(c.V0 >> 0));
                            c.V1 = (U32)(c.V1 - 2);
                            ram.WriteU16((U32)(c.S1 + 36), (U16)(c.V1 >> 0));
                            c.RA = 0x8017B030;
                            // The rand result, sign-extended from its low 16 bits, is the angle
                            // for rcos and rsin. Each result is shifted left by 7 and the sine
                            // term is negated, giving the velocity words at offsets 8 and 12.
                            SoTN_main.rand(c, ram);
                            c.S0 = (U32)(c.V0 << 16);
                            c.S0 = (U32)((I32)c.S0 >> 16);
                            c.A0 = (U32)(c.S0 + 0);
                            c.RA = 0x8017B040;
                            SoTN_main.rcos(c, ram);
                            c.A0 = (U32)(c.S0 + 0);
                            c.V0 = (U32)(c.V0 << 7);
                            ram.WriteU32((U32)(c.S1 + 8), (U32)c.V0);
                            c.RA = 0x8017B050;
                            SoTN_main.rsin(c, ram);
                            c.V0 = (U32)(c.V0 << 7);
                            c.V0 = (U32)(0 - c.V0);
                            ram.WriteU32((U32)(c.S1 + 12), (U32)c.V0);
                            c.RA = 0x8017B060;
                            // A second rand masked to 0..7 gives r. The word at offset 0 gains r
                            // times the velocity at 8, and the word at offset 4 gains (r + 2)
                            // times the velocity at 12. For example, r = 3 with both velocities at
                            // 1000 adds 3000 and 5000; only the low 32 bits of each product are
                            // kept.
                            SoTN_main.rand(c, ram);
                            c.V1 = ram.ReadU32((U32)(c.S1 + 8));
                            c.V0 = (U32)(c.V0 & 7);
                            long b = (long)(I32)c.V0 * (long)(I32)c.V1;
                            c.LO = (U32)b;
                            c.HI = (U32)(b >> 32);
                            c.V1 = c.LO;
                            c.A0 = ram.ReadU32((U32)(c.S1 + 12));
                            c.V0 = (U32)(c.V0 + 2);
                            long e = (long)(I32)c.V0 * (long)(I32)c.A0;
                            c.LO = (U32)e;
                            c.HI = (U32)(e >> 32);
                            c.V0 = ram.ReadU32((U32)(c.S1 + 0));
                            c.V1 = (U32)(c.V1 + c.V0);
                            ram.WriteU32((U32)(c.S1 + 0), (U32)c.V1);
                            c.V1 = ram.ReadU32((U32)(c.S1 + 4));
                            c.V0 = c.LO;
                            c.V0 = (U32)(c.V0 + c.V1);
                            ram.WriteU32((U32)(c.S1 + 4), (U32)c.V0);
                            c.V0 = (U32)2147745792;
                            c.V0 = ram.ReadU32((U32)(c.V0 - 14372));
                            c.A0 = (U32)(0 + 1693);
                            c.RA = 0x8017B0B0;
                            Call(c, ram, c.V0);
                            // After the pointed-to call with 1693, arms the 6-frame timer and
                            // advances to step 1.
                            c.V0 = ram.ReadU16((U32)(c.S1 + 44));
                            c.V1 = (U32)(0 + 6);
                            ram.WriteU16((U32)(c.S1 + 124), (U16)(c.V1 >> 0));
                            c.V0 = (U32)(c.V0 + 1);
                            ram.WriteU16((U32)(c.S1 + 44), (U16)(c.V0 >> 0));
                        }
                    } else {
                        c.V0 = (U32)(0 + 2);
                        if (c.V1 == c.V0) {
                            // Step 2: offset 26 grows by 16 while below 512, so from 256 it
                            // reaches 512 after 16 frames, and it is copied into offset 28. Each
                            // velocity word is then added to its position word.
                            c.V0 = (U32)(I32)(I16)(ram.ReadU16((U32)(c.S1 + 26)));
                            c.V1 = (U32)(c.V0 + 0);
                            c.V0 = ((I32)c.V0 < (I32)512) ? 1U : 0U;
                            if (c.V0 == 0) {
                                c.V0 = (U32)(c.V1 + 16);
                            } else {
                                c.V0 = (U32)(c.V1 + 16);
                                ram.WriteU16((U32)(c.S1 + 26), (U16)(c.V0 >> 0));
                            }
                            c.V0 = ram.ReadU16((U32)(c.S1 + 26));
                            c.A0 = ram.ReadU32((U32)(c.S1 + 8));
                            c.V1 = ram.ReadU32((U32)(c.S1 + 4));
                            c.A1 = ram.ReadU32((U32)(c.S1 + 12));
                            ram.WriteU16((U32)(c.S1 + 28), (U16)(c.V0 >> 0));
                            c.V0 = ram.ReadU32((U32)(c.S1 + 0));
                            c.V1 = (U32)(c.V1 + c.A1);
                            ram.WriteU32((U32)(c.S1 + 4), (U32)c.V1);
                            c.V0 = (U32)(c.V0 + c.A0);
                            ram.WriteU32((U32)(c.S1 + 0), (U32)c.V0);
                        }
                    }
                }
            }
            c.RA = ram.ReadU32((U32)(c.SP + 32));
            c.S1 = ram.ReadU32((U32)(c.SP + 28));
            c.S0 = ram.ReadU32((U32)(c.SP + 24));
            c.SP = (U32)(c.SP + 40);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170008_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_8017000C_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170010_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170014_w0_018(CpuContext c, IMemory m) {
        }

        /// <summary>
        /// Returns 18 in V0 and has no other effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void GetWeaponId_w0_018(CpuContext c, IMemory m) {
            c.V0 = (U32)(0 + 18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponShieldSpell_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170024_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170028_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused2C_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused30_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused34_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused38_w0_018(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused3C_w0_018(CpuContext c, IMemory m) {
        }
    }
}
