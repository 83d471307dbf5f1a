/*
 * Routines that work on a MIPS-style register set (CpuContext) and emulated memory. Arguments come
 * in A0/A1 and results go out in V0, while S0, S1 and RA are spilled to a frame taken from SP and
 * reloaded before return. Most routines act on an entity record reached through A0 or through a
 * pointer held in a global word: they clear it, ease or set its velocity words at +8 and +12, or
 * fill its fields from a table record. The word at 0x80180000-21544 is a selector read by the
 * palette, sprite-bank, property and attack routines alike. Calls that leave the class go through
 * Dispatcher.Call, and RA is set to the return address first.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    /// <summary>
    /// Every method takes the same (CpuContext, IMemory) pair and passes data only through
    /// registers and memory. Callers must load A0/A1 before a call and read V0 after it.
    /// </summary>
    public static class SoTN_w0_002
    {
        // =========================================================================
        // Function: DestroyEntity
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_002(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory, so
            // every routine here depends on that implementation.
            PSMemory mem = (PSMemory)m;
            // Prologue
            c.SP = c.SP - 24;
            // The frame is 24 bytes, with S0 at SP+16 and RA at SP+20. The epilogue reads the same
            // slots, so changing the frame size means moving both the writes and the reads.
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the entity pointer across the dispatched call below, which may overwrite
            // A0.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // When bit 0x800000 of the word at entity+52 is set, a routine taken from a global
            // pointer is called with the word at entity+100. This test must come before the
            // clearing loop, because that loop zeroes both words.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;
                // The call target is read from memory at run time, so Dispatcher.Call goes to
                // whatever address that global pointer holds.
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.RA = 0x8017ac14u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Clearing loop: A0 walks the entity from its start and writes a zero word on each
            // pass, while V1 counts passes against A1 = 0x2f (47). Words at offsets 0 through 184
            // are zeroed, 188 bytes in all.
            c.A0 = c.S0;
            c.A1 = 0x2fu;
            c.V1 = 0u;
            while (true)
            {
                // Interrupts.Poll runs on every pass, so pending interrupts are serviced while the
                // record is being cleared.
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1;
                // This is a signed compare. The loop exits right after the write that brings V1 to
                // 47, before the pointer advance.
                c.V0 = ((int)c.V1 < (int)c.A1 ? 1u : 0u);
                if (c.V0 == 0u) { break; }
                c.A0 = c.A0 + 4u;
            }
            // The extra advance leaves A0 at entity+188 when the routine returns.
            c.A0 = c.A0 + 4u;
            // Restores RA and S0 from the prologue slots, then releases the 24 bytes.
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        // =========================================================================
        // Function: LoadWeaponPalette
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Prologue
            c.SP = c.SP - 32;
            // V1 takes the shared selector word, which picks the 768-byte slot of the destination
            // buffer that receives the copy.
            c.V1 = 0x80180000u;
            c.V1 = mem.ReadU32(c.V1 - 21544);
            // A0 indexes a table of word pointers, so it is scaled by 4. The table base sits 4
            // bytes below the selector word, at 0x80180000-21548.
            c.A0 = c.A0 << 2;
            // RA is saved at SP+24 of the 32-byte frame. No S register is used, so RA is the only
            // value saved.
            mem.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At - 21548);
            // V0 = selector * 3 * 256 = selector * 768, the byte offset of the slot. Selector 0
            // gives 0 and selector 1 gives 768.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            // V1 starts as the destination buffer base, 0x80070000-4660.
            c.V1 = 0x80070000u;
            c.V1 = c.V1 - 4660u;
            // A null table entry skips both the copy and the image upload; the routine only
            // computes the slot address and returns.
            if (c.A1 == 0u)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                // Copies 384 halfwords (768 bytes) from the table entry's source into the chosen
                // slot. A0 is reset to count the halfwords.
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A1);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    // The loop ends after the 384th halfword. With selector 1, the last write
                    // lands at base+768+766.
                    c.V0 = ((int)c.A0 < 384 ? 1u : 0u);
                    if (c.V0 == 0u) { break; }
                    c.V1 = c.V1 + 2u;
                }
                // The four halfwords at SP+16, +18, +20 and +22 are set to 0, 241, 256 and 3. A0
                // points at them as the argument block for LoadImage.
                c.V1 = c.V1 + 2u;
                c.V0 = 256u;
                mem.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22, (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16;
                // A1 is the buffer base, not the slot just written. Also, 256 × 3 = 768 halfwords,
                // twice the 384 copied, so the upload spans both slots from the start of the
                // buffer.
                c.A1 = 0x80070000u;
                c.A1 = c.A1 - 4660u;
                mem.WriteU16(c.SP + 16, (ushort)0);
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.RA = 0x8017acd0u;
                // This is a direct call, not one through the dispatcher; RA was set to the return
                // address first.
                SoTN_main.LoadImage(c, m);
            }
            // Both branches reach this epilogue, which restores RA and releases the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
            return;
        }

        // =========================================================================
        // Function: SetSpriteBank1
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Leaf routine with no stack frame. V1 gets a base pointer read from the global word
            // at 0x80040000-14456.
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14456);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 21544);
            // A zero selector stores at base+64 and any nonzero selector at base+72.
            // SetSpriteBank2 uses +68/+76, so the two routines fill alternate words of two pairs
            // set 8 bytes apart.
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            // A0 is stored as a full word. V0 still holds the selector on return.
            mem.WriteU32(c.V1, c.A0);
            return;
        }

        // =========================================================================
        // Function: SetSpriteBank2
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Same lookup as SetSpriteBank1, but the word lands 4 bytes further on: base+68 for a
            // zero selector, base+76 otherwise.
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14456);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 21544);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1, c.A0);
            return;
        }

        // =========================================================================
        // Function: SetWeaponAnimation
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The entity pointer comes from the global word at 0x80070000-15432. DecelerateX,
            // DecelerateY and SetSpeedX use the same pointer.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // Only the low byte of A0 is kept at entity+172. EntityWeaponAttack also writes this
            // byte every frame.
            mem.WriteU8(c.V0 + 172, (byte)c.A0);
            c.V0 = 0x80070000u;
            // The pointer is reloaded, then both halfwords at +82 and +80 are reset to zero
            // alongside the new value.
            c.V0 = mem.ReadU32(c.V0 - 15432);
            mem.WriteU16(c.V0 + 82, (ushort)0u);
            mem.WriteU16(c.V0 + 80, (ushort)0u);
            return;
        }

        // =========================================================================
        // Function: DecelerateX
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            // Works on the signed velocity word at +8 of the entity held in 0x80070000-15432. A0
            // is the amount to remove.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            // A negative speed rises toward zero by A0 and a non-negative one falls toward zero,
            // so the sign decides between add and subtract.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                // Example: -0x3000 with A0 = 0x2000 gives -0x1000, which is stored. With A0 =
                // 0x4000 it gives 0x1000, which would cross zero.
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 8, c.V0);
                    return;
                }
                // When the step crosses zero, the stored result is at once overwritten with 0, so
                // the speed stops at zero instead of flipping sign.
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0u);
                return;
            }
            // Zero and positive speeds take this path. A speed of 0 with a positive A0 goes
            // negative and is clamped back to 0.
            c.V0 = c.V0 - c.A0;
            // Example: 0x5000 - 0x2000 = 0x3000 is kept, while 0x1000 - 0x2000 falls below zero
            // and ends as 0.
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0u);
            return;
        }

        // =========================================================================
        // Function: DecelerateY
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            // Same clamp-toward-zero rule as DecelerateX, applied to the word at entity+12.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            if ((int)c.V0 < 0)
            {
                // A negative speed rises by A0 and is kept only while it is still at or below
                // zero.
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 12, c.V0);
                    return;
                }
                // Crossing zero stores 0 right after the intermediate write.
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0u);
                return;
            }
            // A non-negative speed drops by A0, and a result below zero ends as 0.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, 0u);
            return;
        }

        // =========================================================================
        // Function: SetSpeedX
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0x80070000u;
            // A1 holds the entity pointer from the same global as the deceleration routines.
            c.A1 = mem.ReadU32(c.A1 - 15432);
            // When the halfword at +20 equals 1, A0 is negated before it is stored; for example A0
            // = 0x18000 becomes 0xFFFE8000. EntityWeaponAttack copies this halfword in from a
            // global each frame.
            c.V1 = mem.ReadU16(c.A1 + 20);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0u - c.A0;
            }
            // Stores to +8, the word DecelerateX later moves toward zero.
            mem.WriteU32(c.A1 + 8, c.A0);
            return;
        }

        // =========================================================================
        // Function: DestroyEntityWeapon
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Prologue
            c.SP = c.SP - 24;
            // S0 keeps the mode from A0. DestroyEntity saves and restores S0, so S0 still holds
            // the mode after the first call.
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // Both branches save RA, but only mode 0 clears the fixed entity at 0x80070000+16280
            // here.
            if (c.S0 != 0u)
            {
                mem.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 20, c.RA);
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 16280;
                c.RA = 0x8017ae34u;
                // This clears 188 bytes of that fixed entity. It may first make its dispatched
                // call if bit 0x800000 of +52 is set.
                DestroyEntity_w0_002(c, m);
            }
            // Mode 1 clears the same fixed entity only when the halfword at 0x80070000+12136 is
            // nonzero, then zeroes that halfword. Mode 0 fails this test because S0 is still 0,
            // and any other mode does nothing.
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                // S0 is reused for the halfword's address. The original S0 is reloaded from the
                // frame at the end.
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 12136;
                c.V0 = mem.ReadU16(c.S0);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80070000u;
                    c.A0 = c.A0 + 16280;
                    c.RA = 0x8017ae68u;
                    DestroyEntity_w0_002(c, m);
                    // Because the halfword is cleared after DestroyEntity, a second mode-1 call
                    // finds it zero and skips the clear.
                    mem.WriteU16(c.S0, (ushort)0u);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        // =========================================================================
        // Function: SetWeaponProperties
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Prologue
            c.SP = c.SP - 88;
            // The 88-byte frame holds saved S0, S1 and RA at +72, +76 and +80. SP+16 through SP+71
            // is a 56-byte buffer that the first dispatched call fills.
            mem.WriteU32(c.SP + 72, c.S0);
            // S0 = entity (A0) and S1 = mode (A1). They are kept in saved registers because the
            // dispatched calls may change A0 and A1.
            c.S0 = c.A0;
            c.A0 = 0x80180000u;
            // The lookup call receives the shared selector word as A0.
            c.A0 = mem.ReadU32(c.A0 - 21544);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14384);
            mem.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 80, c.RA);
            // A2 is the halfword at entity+174, sign-extended, so values 0x8000 and above reach
            // the callee as negative numbers.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
            // A1 points the callee at the stack buffer. The fields copied below are read from it
            // at offsets relative to SP+16.
            c.A1 = c.SP + 16;
            c.RA = 0x8017aeb4u;
            Dispatcher.Call(c, m, c.V0);
            // The mode decides what is copied. Negative modes copy nothing (signed compare), modes
            // 0 and 1 copy the full set, mode 2 copies one field, and any other value copies none.
            if ((int)c.S1 < 0)
            {
                c.V0 = ((int)c.S1 < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.S1 < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2u;
                    // Full copy, given as buffer offset to entity offset: +8 to +64, +12 to +66,
                    // +40 to +60, byte +26 to +73, +38 to +88, +42 to +106, and +48 to +50.
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 28);
                    mem.WriteU16(c.S0 + 66, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 56);
                    mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 42);
                    mem.WriteU8(c.S0 + 73, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 54);
                    mem.WriteU16(c.S0 + 88, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 58);
                    mem.WriteU16(c.S0 + 106, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 64);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    // After the copy, a second routine from a global pointer is called with A0 =
                    // entity, so it sees the fields just written.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14332);
                    c.A0 = c.S0;
                    c.RA = 0x8017af3cu;
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    c.V0 = 2u;
                    // Mode 2 refreshes only entity+64, from buffer+8.
                    if (c.S1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.SP + 24);
                        mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                    }
                }
            }
            // This runs for every mode. When entity+60 holds 4, entity+64 is forced to 255,
            // overriding anything copied above; for example, mode 0 with buffer+40 = 4 ends with
            // +64 = 255.
            c.V1 = mem.ReadU16(c.S0 + 60);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                mem.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            // Reloads RA, S1 and S0 in reverse of the save order and releases the 88-byte frame.
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
            return;
        }

        // =========================================================================
        // Function: EntityWeaponAttack
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_002(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // keepEntity becomes true only when every gate below passes and the final dispatched
            // call returns a non-negative value. Otherwise the entity is cleared with
            // DestroyEntity.
            bool keepEntity = false;
            c.V0 = 0x80070000u;
            // Each frame, the entity's first two words are refreshed from the global words at
            // 0x80070000+13272 and +13276, before any gate is checked.
            c.V0 = mem.ReadU32(c.V0 + 13272);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 13276);
            mem.WriteU32(c.S0 + 4, c.V0);
            // Table index: the halfword at entity+48, shifted right by 4 and masked with 0x7f0,
            // gives a multiple of 16, the record size. For example, 0x1230 becomes 0x123, then
            // 0x120, which is record 18 of the table at 0x80180000-21564.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 13292);
            c.V0 = c.V0 >> 4;
            c.V0 = c.V0 & 0x7f0u;
            // The halfword from global +13292 goes to entity+20, the field SetSpeedX tests for 1
            // before negating.
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = 0x80180000u;
            c.V1 = c.V1 - 21564;
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80070000u;
            // Window test: with g the global byte at +13444 and s the record byte +12, the attack
            // continues only when s <= g < s + 7. For example, s = 10 accepts g from 10 to 16.
            c.A0 = mem.ReadU8(c.A0 + 13444);
            c.V1 = mem.ReadU8(c.S1 + 12);
            // The lower bound is compared unsigned and the upper bound signed. Both operands are
            // bytes, so the two compares agree.
            c.V0 = (c.A0 < c.V1 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 7u;
            }
            else
            {
                c.V0 = c.V1 + 7u;
                c.V0 = ((int)c.A0 < (int)c.V0 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    // A zero halfword at 0x80070000+12134 also ends the attack.
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 12134);
                    if (c.V0 != 0u)
                    {
                        // The halfword at entity+44 is a step counter. A value of 0 runs the
                        // one-time setup below, which then raises it to 1 so later frames skip it.
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        if (c.V0 == 0u)
                        {
                            // Passes the address 0x80180000-24512 to SetSpriteBank1, which stores
                            // it at base+64 or base+72 depending on the selector.
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 - 24512;
                            c.RA = 0x8017b02cu;
                            SetSpriteBank1_w0_002(c, m);
                            // V1 reloads the selector, because SetSpriteBank1 left its store
                            // address in V1.
                            c.V1 = 0x80180000u;
                            c.V1 = mem.ReadU32(c.V1 - 21544);
                            // Only the low halfword 0x8010 is stored. So +84, +22 and +90 start at
                            // 0x8010, 272 and 100.
                            c.V0 = 0xffff8010u;
                            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = 272u;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                            c.V0 = 100u;
                            // With a nonzero selector all three fields are raised: +84 to 0x8012,
                            // +90 to 102 and +22 to 296.
                            if (c.V1 == 0u)
                            {
                                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 84);
                                c.V1 = mem.ReadU16(c.S0 + 90);
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 22);
                                c.V1 = c.V1 + 2u;
                                mem.WriteU16(c.S0 + 90, (ushort)c.V1);
                                c.V0 = c.V0 + 24u;
                                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                            }
                            c.A0 = c.S0;
                            // The record halfword +8 is added to +22. For example, selector 0 with
                            // a record value of 16 gives 288.
                            c.V1 = mem.ReadU16(c.S0 + 22);
                            c.A1 = mem.ReadU16(c.S1 + 8);
                            // Word +52 is set to 393216 (0x60000).
                            c.V0 = 393216u;
                            mem.WriteU32(c.S0 + 52, c.V0);
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU16(c.V0 + 13308);
                            c.A1 = 0u;
                            // Entity+36 gets the global halfword at 0x80070000+13308 minus 2,
                            // truncated to 16 bits, so a global of 0 or 1 wraps to 0xFFFE or
                            // 0xFFFF.
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                            c.RA = 0x8017b0a8u;
                            // Fixed-address call through the dispatcher, with A0 = entity and A1 =
                            // 0.
                            Dispatcher.Call(c, m, 0x8017ae80u);
                            // Reads +44 back from memory after the call, then stores it plus one.
                            c.V0 = mem.ReadU16(c.S0 + 44);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                        // Runs on every frame that passed the gates: entity byte +172 = g - s, the
                        // position within the 7-step window, from 0 to 6.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU8(c.V0 + 13444);
                        c.V1 = mem.ReadU8(c.S1 + 12);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU8(c.S0 + 172, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        // The signed halfword at +13354 must be exactly 1, and the halfword at
                        // +13352 must match record byte +13. Only then is the record's halfword
                        // +10 passed to the routine from 0x80040000-14372.
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354);
                        c.V0 = 1u;
                        if (c.V1 == c.V0)
                        {
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU16(c.V1 + 13352);
                            c.V0 = mem.ReadU8(c.S1 + 13);
                            if (c.V1 == c.V0)
                            {
                                c.A0 = mem.ReadU16(c.S1 + 10);
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 14372);
                                c.RA = 0x8017b114u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // Final gate: the routine from 0x80040000-14316 gets A0 = record word +4
                        // and A1 = record word +0. A negative V0 result clears the entity.
                        c.A0 = mem.ReadU32(c.S1 + 4);
                        c.A1 = mem.ReadU32(c.S1);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14316);
                        c.RA = 0x8017b130u;
                        Dispatcher.Call(c, m, c.V0);
                        if ((int)c.V0 >= 0)
                        {
                            keepEntity = true;
                        }
                    }
                }
            }
            // A kept entity copies, from globals at 0x80070000, byte +13297 to +25 and halfwords
            // +13300 and +13306 to +28 and +34.
            if (keepEntity)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU8(c.V0 + 13297);
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 13300);
                mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 13306);
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            }
            else
            {
                // Every failed gate ends here. DestroyEntity clears the whole 188-byte record,
                // including the words just refreshed at +0 and +4.
                c.A0 = c.S0;
                c.RA = 0x8017b140u;
                DestroyEntity_w0_002(c, m);
            }
            // Restores RA, S1 and S0 from +24, +20 and +16 and releases the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        // =========================================================================
        // Function: func_ptr_80170004
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_80170008
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_8017000C
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_80170010
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_80170014
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: GetWeaponId
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_002(CpuContext c, IMemory m)
        {
            // This is the whole body: V0 = 2 is the return value, with no frame set up and no
            // other register touched.
            c.V0 = 2u;
        }

        // =========================================================================
        // Function: EntityWeaponShieldSpell
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_80170024
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: func_ptr_80170028
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: WeaponUnused2C
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: WeaponUnused30
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: WeaponUnused34
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: WeaponUnused38
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_002(CpuContext c, IMemory m)
        {
        }

        // =========================================================================
        // Function: WeaponUnused3C
        // =========================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_002(CpuContext c, IMemory m)
        {
        }
    }
}
