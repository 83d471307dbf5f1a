/*
 * Routines that act on entity records in emulated memory. Every method takes the register context
 * and the memory image, reads its arguments from A0–A2 and leaves any result in V0; a method that
 * uses S registers or RA saves them in a frame on the emulated stack and restores them before it
 * returns. The first group clears an entity, copies and uploads a 384-halfword table, and sets
 * fields of the object whose pointer is held at 2147942400 - 15432. EntityWeaponAttack and the
 * four func_ptr effect routines run once per call on the entity in A0, use step field +44 for
 * one-time setup, and pass the entity to the routine at 0x8017e080 when a check fails or a count
 * runs out. The func_162000 helpers supply the anchor, offset vector and per-stage quad corners
 * that the effects use, and two of the effects write the same halfword pair arrays at 2149056512 -
 * 1028.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
/// <summary>
/// Holds only static methods and no fields; all state passes through the shared CpuContext
/// registers and the memory image, so each call can see what earlier calls left behind.
/// </summary>
public static class SoTN_w1_050
{
    /// <summary>
    /// Runs an optional cleanup call for the entity in A0, then zeroes its whole record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_050(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory image is not a PSMemory; every method
        // below that touches memory makes the same cast.
        var s = (PSMemory)m;
        // Opens a 24-byte frame. S0 and RA are saved at +16 and +20 and restored at the end, so
        // the caller's S0 survives the clearing below.
        c.SP = c.SP - 24;
        s.WriteU32(c.SP + 16, c.S0);
        // S0 keeps the entity address because A0 is overwritten as the argument of the indirect
        // call.
        c.S0 = c.A0;
        s.WriteU32(c.SP + 20, c.RA);
        // Bit 23 of the word at entity +52 (8388608 is 1 << 23) decides whether the extra call is
        // made. The word at +100 is read as its argument before the loop clears it, so this step
        // must stay ahead of the clearing.
        c.V0 = s.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            // The callee address is loaded from the global slot at 2147745792 - 14412 and reached
            // through the dispatcher. RA carries the return address that the callee sees.
            c.V0 = 2147745792u;
            c.V0 = s.ReadU32(c.V0 - 14412);
            c.A0 = s.ReadU32(c.S0 + 100);
            c.RA = 2149048504u;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // Clears the record one word at a time. V1 runs from 0 to 46 and the test comes after the
        // write, so exactly 47 words (188 bytes, offsets 0 through 184) become zero, including the
        // flag word at +52 and the word at +100.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true)
        {
            // Polls the runtime interrupt hook once per iteration, as every loop in this class
            // does.
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            s.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = s.ReadU32(c.SP + 20);
        c.S0 = s.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies a 384-halfword table into one 768-byte slot of the buffer at 2147942400 - 4660, then
    /// passes a rectangle record and the buffer to LoadImage. A0 indexes a pointer table at
    /// 2149056512 - 8088, and the selector word at 2149056512 - 8068 picks the slot. A null table
    /// pointer skips both the copy and the upload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 2149056512u;
        // The shifts below scale the selector word to bytes: (v << 1) + v, then << 8, gives v *
        // 768. A selector of 1 therefore starts the slot 768 bytes into the buffer.
        c.V1 = s.ReadU32(c.V1 - 8068);
        // Turns A0 into a byte offset of 4 per pointer; the entry at 2149056512 - 8088 + 4 * A0
        // becomes the source address in A1.
        c.A0 = c.A0 << 2;
        s.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512u;
        c.At = c.At + (uint)(int)c.A0;
        c.A1 = s.ReadU32(c.At - 8088);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400u;
        c.V1 = c.V1 - 4660;
        // With a zero source pointer only the destination address is computed; there is no copy
        // and no LoadImage call.
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // A0 counts copied halfwords and the test after each write stops at 384. That is 768
            // bytes, one slot, with source and destination each stepping 2 bytes.
            while (true)
            {
                global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = s.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                s.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 384) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            c.V0 = 256;
            // Builds a four-halfword record at SP+16 holding 0, 241, 256 and 3 in that order, and
            // passes its address in A0.
            s.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            s.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 241;
            c.A0 = c.SP + 16;
            // A1 is the start of the whole buffer, not the slot just filled. An extent of 256 by 3
            // covers 768 halfwords, which is the first 1536 bytes of the buffer, two 768-byte
            // slots.
            c.A1 = 2147942400u;
            c.A1 = c.A1 - 4660;
            s.WriteU16(c.SP + 16, 0);
            s.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 2149048692u;
            global::Recompiled.SoTN_main.LoadImage(c, m);
        }
        // Only RA was saved in this 32-byte frame, so only RA is restored.
        c.RA = s.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Stores A0 as a word into the block whose address is held at 2147745792 - 14456. It goes to
    /// +64 when the selector word at 2149056512 - 8068 is zero and to +72 otherwise. Any nonzero
    /// selector picks +72, whereas LoadWeaponPalette scales by the selector's value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = s.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512u;
        c.V0 = s.ReadU32(c.V0 - 8068);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 64;
        }
        else
        {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        s.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Uses the same selection as SetSpriteBank1 on the neighbouring word: +68 for a zero selector
    /// and +76 for any other value. The two setters therefore fill four distinct words.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = s.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512u;
        c.V0 = s.ReadU32(c.V0 - 8068);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 68;
        }
        else
        {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        s.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Sets the byte at +172 of the object whose pointer is read from 2147942400 - 15432 to the low
    /// 8 bits of A0, then zeroes the halfwords at +80 and +82. An A0 above 255 loses its upper
    /// bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU32(c.V0 - 15432);
        s.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 2147942400u;
        // The pointer is read again from the same global with no call in between, so both writes
        // go to the same object.
        c.V0 = s.ReadU32(c.V0 - 15432);
        s.WriteU16(c.V0 + 82, 0);
        s.WriteU16(c.V0 + 80, 0);
    }

    /// <summary>
    /// Moves the signed word at +8 of the object from 2147942400 - 15432 toward zero by A0 without
    /// letting it change sign. With A0 = 3, -5 becomes -2, -2 would become 1 and is stored as 0,
    /// and 7 becomes 4. A value of 0 takes the non-negative path and stays 0 for any positive A0. A
    /// negative A0 moves the value away from zero instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = s.ReadU32(c.V1 - 15432);
        c.V0 = s.ReadU32(c.V1 + 8);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                s.WriteU32(c.V1 + 8, c.V0);
            }
            else
            {
                // The positive sum is written and then overwritten with 0 at once, so only the
                // clamped value stays in memory.
                s.WriteU32(c.V1 + 8, c.V0);
                s.WriteU32(c.V1 + 8, 0);
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                s.WriteU32(c.V1 + 8, c.V0);
            }
            else
            {
                s.WriteU32(c.V1 + 8, c.V0);
                s.WriteU32(c.V1 + 8, 0);
            }
        }
    }

    /// <summary>
    /// Applies the DecelerateX rule to the word at +12 of the same object: the word approaches zero
    /// by A0 per call and is clamped to 0 where it would cross.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = s.ReadU32(c.V1 - 15432);
        c.V0 = s.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                s.WriteU32(c.V1 + 12, c.V0);
            }
            else
            {
                s.WriteU32(c.V1 + 12, c.V0);
                s.WriteU32(c.V1 + 12, 0);
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                s.WriteU32(c.V1 + 12, c.V0);
            }
            else
            {
                s.WriteU32(c.V1 + 12, c.V0);
                s.WriteU32(c.V1 + 12, 0);
            }
        }
    }

    /// <summary>
    /// Writes A0 to the word at +8 of the object from 2147942400 - 15432, negated when that
    /// object's halfword at +20 equals 1. For A0 = 98304 and +20 = 1 it stores -98304; any other
    /// +20 value, including 0, stores A0 unchanged. EntityWeaponAttack and func_ptr_8017000C fill
    /// +20 of their own entity from the halfword at 2147942400 + 13292.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = s.ReadU32(c.A1 - 15432);
        c.V1 = s.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.A0 = 0 - c.A0;
        }
        s.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// Takes a selector in A0. With 0 it passes the fixed record at 2147942400 + 16280 to the
    /// routine at 0x8017e080. With 1 it does the same only while the halfword at 2147942400 + 12136
    /// is nonzero, then clears that halfword, so a second call with 1 does nothing until the
    /// halfword is set again. Any other value returns without a call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.SP = c.SP - 24;
        s.WriteU32(c.SP + 16, c.S0);
        // S0 keeps the selector so the second test still sees it after the first call.
        c.S0 = c.A0;
        if (c.S0 != 0)
        {
            s.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            s.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 16280;
            c.RA = 2149049048u;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        }
        c.V0 = 1;
        if (c.S0 == c.V0)
        {
            // S0 is reused here for the flag's address; the selector is not needed past this
            // point.
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12136;
            c.V0 = s.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 16280;
                c.RA = 2149049100u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
                // The flag is reset only after the call has returned.
                s.WriteU16(c.S0, 0);
            }
        }
        c.RA = s.ReadU32(c.SP + 20);
        c.S0 = s.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Fills a stack buffer at SP+16 through the function pointer at 2147745792 - 14384, with A0 =
    /// selector word at 2149056512 - 8068, A1 = buffer and A2 = signed halfword at entity +174. It
    /// then copies fields into the entity in A0 according to the mode in A1. Modes 0 and 1 copy
    /// seven fields and call the pointer at 2147745792 - 14332 with the entity; mode 2 copies only
    /// +64; negative modes and modes above 2 copy nothing. In every mode, a halfword of 4 at +60
    /// afterwards forces +64 to 255.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        // Opens an 88-byte frame. The buffer spans SP+16 to SP+65, below the saved S0, S1 and RA
        // at +72, +76 and +80.
        c.SP = c.SP - 88;
        s.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512u;
        c.A0 = s.ReadU32(c.A0 - 8068);
        c.V0 = 2147745792u;
        c.V0 = s.ReadU32(c.V0 - 14384);
        s.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        s.WriteU32(c.SP + 80, c.RA);
        // Sign-extending the halfword at +174 means a stored 65535 reaches the callee as -1.
        c.A2 = (uint)(short)s.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 2149049176u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Negative modes skip every copy and go straight to the +60 check, which then sees the
        // entity's previous +60.
        if ((int)c.S1 < 0)
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                // Reached only with a mode of 2 or more. Exactly 2 copies one field at L0;
                // anything larger skips to L1, as a negative mode does.
                if (c.S1 != c.V0) goto L1;
                goto L0;
            }
            // For modes 0 and 1, buffer halfwords +24, +28, +56, +54, +58 and +64 go to entity
            // +64, +66, +60, +88, +106 and +50, and buffer byte +42 goes to entity byte +73.
            c.V0 = s.ReadU16(c.SP + 24);
            s.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = s.ReadU16(c.SP + 28);
            s.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = s.ReadU16(c.SP + 56);
            s.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = s.ReadU8(c.SP + 42);
            s.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = s.ReadU16(c.SP + 54);
            s.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = s.ReadU16(c.SP + 58);
            s.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = s.ReadU16(c.SP + 64);
            s.WriteU16(c.S0 + 50, (ushort)c.V0);
            // The follow-up call through 2147745792 - 14332 receives the entity after all seven
            // fields are in place, so the copies must stay ahead of it.
            c.V0 = 2147745792u;
            c.V0 = s.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 2149049312u;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L1;
        L0:
            c.V0 = s.ReadU16(c.SP + 24);
            s.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        L1:
        c.V1 = s.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 255;
        }
        else
        {
            c.V0 = 255;
            s.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = s.ReadU32(c.SP + 80);
        c.S1 = s.ReadU32(c.SP + 76);
        c.S0 = s.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Per-call routine for the entity in A0. It copies two global words and a halfword into the
    /// entity and derives a table index from bits 8–14 of +48. It keeps running only while the byte
    /// at 2147942400 + 13444 lies in a 7-value window that starts at the record's byte +12, and the
    /// halfword at 2147942400 + 12134 is nonzero; otherwise the entity goes to 0x8017e080. A zero
    /// +44 triggers one-time setup. It then calls the pointer at 2147745792 - 14316 and, on a
    /// non-negative result, handles an edge trigger and copies more globals.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU32(c.V0 + 13272);
        c.SP = c.SP - 40;
        s.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        s.WriteU32(c.SP + 32, c.RA);
        s.WriteU32(c.SP + 28, c.S3);
        s.WriteU32(c.SP + 24, c.S2);
        s.WriteU32(c.SP + 20, c.S1);
        // Entity words +0 and +4 take the globals at 2147942400 + 13272 and + 13276 before any
        // test, so they are refreshed even on the teardown path.
        s.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400u;
        c.V0 = s.ReadU32(c.V0 + 13276);
        s.WriteU32(c.S0 + 4, c.V0);
        c.V0 = s.ReadU16(c.S0 + 48);
        c.V1 = 2147942400u;
        c.V1 = s.ReadU16(c.V1 + 13292);
        // The index is (halfword +48 & 32767) >> 8: bit 15 is dropped and bits 8–14 remain, so
        // 0x8305 gives 3. S2 keeps the index for the whole call.
        c.V0 = c.V0 & 32767;
        c.V0 = c.V0 >> 8;
        c.S2 = c.V0;
        s.WriteU16(c.S0 + 20, (ushort)c.V1);
        // Records at 2149056512 - 8256 are 16 bytes wide, so index 3 selects the record at offset
        // 48; S1 points at it.
        c.V1 = c.S2 << 4;
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8256;
        c.S1 = c.V1 + c.V0;
        c.A0 = 2147942400u;
        c.A0 = s.ReadU8(c.A0 + 13444);
        c.V1 = s.ReadU8(c.S1 + 12);
        // Window test on the byte at 2147942400 + 13444. A value below the record's byte +12
        // (unsigned compare) tears down, and so does a value at or above that byte plus 7. With
        // record byte 20, only 20 through 26 pass.
        c.V0 = (c.A0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.S3 = c.S2;
        }
        else
        {
            c.S3 = c.S2;
            c.V0 = c.V1 + 7;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2147942400u;
                c.V0 = s.ReadU16(c.V0 + 12134);
                // A zero halfword at 2147942400 + 12134 also ends the entity. The func_ptr effects
                // below use the same halfword as their gate.
                if (c.V0 != 0)
                {
                    c.V0 = s.ReadU16(c.S0 + 44);
                    // +44 works as a step counter: zero runs the setup once, then +44 is
                    // incremented so later calls skip it.
                    if (c.V0 == 0)
                    {
                        // Setup starts with a call to 0x8017e184 on the fixed address 2149056512 -
                        // 12224, before any entity field is set.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 12224;
                        c.RA = 2149049572u;
                        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e184);
                        c.V1 = 2149056512u;
                        c.V1 = s.ReadU32(c.V1 - 8068);
                        // 4294934544, truncated to 16 bits, is stored at +84; +22 starts at 272
                        // and +90 at 100.
                        c.V0 = 4294934544;
                        s.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = 272;
                        s.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = 100;
                        // A nonzero selector word at 2149056512 - 8068 shifts these defaults: +84
                        // and +90 gain 2, and +22 gains 24 to become 296 before the record's
                        // halfword +8 is added.
                        if (c.V1 == 0)
                        {
                            s.WriteU16(c.S0 + 90, (ushort)c.V0);
                        }
                        else
                        {
                            s.WriteU16(c.S0 + 90, (ushort)c.V0);
                            c.V0 = s.ReadU16(c.S0 + 84);
                            c.V1 = s.ReadU16(c.S0 + 90);
                            c.V0 = c.V0 + 2;
                            s.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = s.ReadU16(c.S0 + 22);
                            c.V1 = c.V1 + 2;
                            s.WriteU16(c.S0 + 90, (ushort)c.V1);
                            c.V0 = c.V0 + 24;
                            s.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                        c.V1 = s.ReadU16(c.S0 + 22);
                        c.A0 = s.ReadU16(c.S1 + 8);
                        c.V0 = 393216;
                        // +52 is replaced outright with 393216, byte +24 becomes 48, and +36
                        // becomes the halfword at 2147942400 + 13308 minus 2.
                        s.WriteU32(c.S0 + 52, c.V0);
                        c.V1 = c.V1 + c.A0;
                        s.WriteU16(c.S0 + 22, (ushort)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = s.ReadU16(c.V0 + 13308);
                        c.V1 = 48;
                        s.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.V0 = c.V0 - 2;
                        s.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.V0 = 1;
                        // Only index 1 makes three extra calls: the pointer at 2147745792 - 14372
                        // with 1641, then the pointer at 2147745792 - 14348 twice, with the
                        // entity, A2 = 0 and A1 built below.
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.S0;
                        }
                        else
                        {
                            c.A0 = c.S0;
                            c.V0 = 2147745792u;
                            c.V0 = s.ReadU32(c.V0 - 14372);
                            c.A0 = 1641;
                            c.RA = 2149049724u;
                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                            c.A2 = 0;
                            c.A1 = 2149056512u;
                            c.A1 = s.ReadU32(c.A1 - 8068);
                            c.V0 = 2147745792u;
                            c.V0 = s.ReadU32(c.V0 - 14348);
                            // A1 = ((selector + 1) << 12) | 58, so a selector of 0 gives 4154 and
                            // a selector of 1 gives 8250. The second call uses | 64 in the same
                            // way.
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 | 58;
                            c.RA = 2149049764u;
                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                            c.A2 = 0;
                            c.A1 = 2149056512u;
                            c.A1 = s.ReadU32(c.A1 - 8068);
                            c.V0 = 2147745792u;
                            c.V0 = s.ReadU32(c.V0 - 14348);
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 | 64;
                            c.RA = 2149049804u;
                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                        }
                        // Every setup path ends by calling 0x8017e324 with the entity and A1 = 0.
                        // It then clears the edge word at 2149056512 - 1032 and advances +44.
                        c.A1 = 0;
                        c.RA = 2149049816u;
                        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e324);
                        c.V0 = s.ReadU16(c.S0 + 44);
                        c.At = 2149056512u;
                        // Clearing the edge word lets the first later call that finds the halfword
                        // at 2147942400 + 13352 equal to 1 run the block at L0.
                        s.WriteU32(c.At - 1032, 0);
                        c.V0 = c.V0 + 1;
                        s.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    c.V0 = 2147942400u;
                    c.V0 = s.ReadU8(c.V0 + 13444);
                    c.V1 = s.ReadU8(c.S1 + 12);
                    // Byte +172 is the window byte minus the record's byte +12, so it runs from 0
                    // to 6 inside the window. With a window start of 20 and a current value of 23
                    // it is 3.
                    c.V0 = c.V0 - c.V1;
                    s.WriteU8(c.S0 + 172, (byte)c.V0);
                    c.V1 = 2147942400u;
                    // When the signed halfword at 2147942400 + 13354 is 1 and the halfword at +
                    // 13352 equals the record's byte +13, the pointer at 2147745792 - 14372 is
                    // called with the record's halfword +10.
                    c.V1 = (uint)(short)s.ReadU16(c.V1 + 13354);
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = s.ReadU16(c.V1 + 13352);
                        c.V0 = s.ReadU8(c.S1 + 13);
                        if (c.V1 == c.V0)
                        {
                            c.A0 = s.ReadU16(c.S1 + 10);
                            c.V0 = 2147745792u;
                            c.V0 = s.ReadU32(c.V0 - 14372);
                            c.RA = 2149049928u;
                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The pointer at 2147745792 - 14316 gets record word +4 in A0 and word +0 in
                    // A1. A negative V0 ends the entity; anything else continues at L0.
                    c.A0 = s.ReadU32(c.S1 + 4);
                    c.A1 = s.ReadU32(c.S1);
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 14316);
                    c.RA = 2149049956u;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    if ((int)c.V0 >= 0) goto L0;
                }
            }
        }
        c.A0 = c.S0;
        c.RA = 2149049972u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        goto L1;
    // The edge block runs only when the word at 2149056512 - 1032 is zero and the halfword at
    // 2147942400 + 13352 is 1. Since the word is overwritten below with that halfword on every
    // call that gets here, the block fires when the halfword is 1 after a call that stored 0.
    L0:
        c.V0 = 2149056512u;
        c.V0 = s.ReadU32(c.V0 - 1032);
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.V1 = 2147942400u;
            c.V1 = s.ReadU16(c.V1 + 13352);
            if (c.V1 != c.V0)
            {
                // S1 switches from the record pointer to the index saved in S3; the record is not
                // needed past this point.
                c.S1 = c.S3;
            }
            else
            {
                c.S1 = c.S3;
                // Index 1 adds a call to the pointer at 2147745792 - 14348 with the | 68 argument,
                // and two calls through 2147745792 - 14372 with 1627 and 1693.
                if (c.S1 != c.V1)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A2 = 0;
                    c.A1 = 2149056512u;
                    c.A1 = s.ReadU32(c.A1 - 8068);
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 14348);
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 68;
                    c.RA = 2149050064u;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 14372);
                    c.A0 = 1627;
                    c.RA = 2149050084u;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 14372);
                    c.A0 = 1693;
                    c.RA = 2149050104u;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                // For every index, the pointer at 2147745792 - 14348 is then called with A1 =
                // (index << 16) + 97 + ((selector + 1) << 12). For index 2 and selector 0 that is
                // 131072 + 97 + 4096 = 135265.
                c.A0 = c.S0;
                c.A2 = 0;
                c.A1 = c.S1 << 16;
                c.A1 = c.A1 + 97;
                c.V0 = 2149056512u;
                c.V0 = s.ReadU32(c.V0 - 8068);
                c.V1 = 2147745792u;
                c.V1 = s.ReadU32(c.V1 - 14348);
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 << 12;
                c.A1 = c.V0 + c.A1;
                c.RA = 2149050152u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            }
        }
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13352);
        c.V1 = 2147942400u;
        c.V1 = s.ReadU8(c.V1 + 13297);
        c.At = 2149056512u;
        // The edge word takes this call's halfword at 2147942400 + 13352. The entity copies byte
        // 13297 to +25, halfword 13300 to +28 and halfword 13306 to +34; these copies happen only
        // on calls that reach L0.
        s.WriteU32(c.At - 1032, c.V0);
        s.WriteU8(c.S0 + 25, (byte)c.V1);
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13300);
        s.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13306);
        s.WriteU16(c.S0 + 34, (ushort)c.V0);
    // Shared exit. The teardown path jumps here after its call and so skips the L0 copies.
    L1:
        c.RA = s.ReadU32(c.SP + 32);
        c.S3 = s.ReadU32(c.SP + 28);
        c.S2 = s.ReadU32(c.SP + 24);
        c.S1 = s.ReadU32(c.SP + 20);
        c.S0 = s.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Advances the stage animation of the record in A0 and places it as a square centred on (A1,
    /// A2). The stage byte at +6 picks an 8-byte entry from 2149056512 - 8192; stages 0–2 use a
    /// half-size of 6 and others 4. Stage 6 returns -1 at once without writing. Any other stage
    /// writes the corners and eight bytes, increments the counter at +18, advances the stage on
    /// each even counter value and returns 0. Starting from stage 0 and counter 0, stage 6 is
    /// reached after 12 calls and the 13th returns -1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_162000_8017B784_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.T0 = c.A0;
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 8192;
        c.A0 = s.ReadU8(c.T0 + 6);
        c.V0 = c.A0 << 3;
        c.A3 = (uint)(int)(c.V0 + c.A3);
        // The unsigned compare gives half-size 6 to stages 0, 1 and 2, and 4 to every other value.
        c.V0 = (c.A0 < 3u) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.T1 = 6;
        }
        else
        {
            c.T1 = 6;
            c.T1 = 4;
        }
        c.V0 = 6;
        // Stage 6 is the end marker: V0 = uint.MaxValue (-1 as signed) and the record is left
        // untouched. The effect loops test for this negative result.
        if (c.A0 != c.V0)
        {
            c.A0 = c.A1 - c.T1;
        }
        else
        {
            c.A0 = c.A1 - c.T1;
            c.V0 = uint.MaxValue;
            return;
        }
        // Corners: +8/+10 = (x - h, y - h), +20/+22 = (x + h, y - h), +32/+34 = (x - h, y + h) and
        // +44/+46 = (x + h, y + h). Stage 1 at (100, 50) gives x from 94 to 106 and y from 44 to
        // 56; all values are cut to 16 bits.
        c.V0 = c.A2 - c.T1;
        c.V1 = c.A1 + c.T1;
        s.WriteU16(c.T0 + 10, (ushort)c.V0);
        s.WriteU16(c.T0 + 22, (ushort)c.V0);
        c.V0 = c.A2 + c.T1;
        s.WriteU16(c.T0 + 8, (ushort)c.A0);
        s.WriteU16(c.T0 + 20, (ushort)c.V1);
        s.WriteU16(c.T0 + 32, (ushort)c.A0);
        s.WriteU16(c.T0 + 34, (ushort)c.V0);
        s.WriteU16(c.T0 + 44, (ushort)c.V1);
        s.WriteU16(c.T0 + 46, (ushort)c.V0);
        // The eight entry bytes go to +12, +13, +24, +25, +36, +37, +48 and +49 in table order,
        // two per corner.
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 12, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 13, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 24, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 25, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 36, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        c.A3 = c.A3 + 1;
        s.WriteU8(c.T0 + 37, (byte)c.V0);
        c.V0 = s.ReadU8(c.A3);
        s.WriteU8(c.T0 + 48, (byte)c.V0);
        c.V0 = s.ReadU8(c.T0 + 18);
        c.V1 = s.ReadU8(c.A3 + 1);
        // +18 is bumped before the parity test, so the stage moves on the second, fourth and later
        // even calls. A wrap from 255 to 256 also counts as even.
        c.V0 = c.V0 + 1;
        s.WriteU8(c.T0 + 18, (byte)c.V0);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            s.WriteU8(c.T0 + 49, (byte)c.V1);
        }
        else
        {
            s.WriteU8(c.T0 + 49, (byte)c.V1);
            c.V0 = s.ReadU8(c.T0 + 6);
            c.V0 = c.V0 + 1;
            s.WriteU8(c.T0 + 6, (byte)c.V0);
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Sets entity (A0) halfwords +2 and +6 to an anchor and writes an offset pair to A1[0] and
    /// A1[2]. The row comes from the 8-byte table at 2149056512 - 8144, indexed by the byte at
    /// 2147942400 + 13444 minus 65. A nonzero halfword at 2147942400 + 13292 subtracts the row's x
    /// offset instead of adding it and negates the x output; the y part never flips. A2 nonzero
    /// scales the row's extents by 3/4, zero by 2/3, both rounding toward zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_162000_8017B87C_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.SP = c.SP - 24;
        c.T1 = c.A0;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU8(c.V0 + 13444);
        c.V1 = 2147942400u;
        c.V1 = s.ReadU16(c.V1 + 13292);
        long mulHiLo;
        if (c.V1 == 0)
        {
            // Rows are 8 bytes. Halfwords +0 and +2 are anchor offsets added to the globals at
            // 2147942400 + 13274 and + 13278; halfwords +4 and +6 are the extents that are scaled
            // for the output pair.
            c.T0 = c.V0 - 65;
        }
        else
        {
            c.T0 = c.V0 - 65;
            c.A3 = c.T0 << 3;
            c.V0 = 2147942400u;
            c.V0 = s.ReadU16(c.V0 + 13274);
            c.At = 2149056512u;
            c.At = c.At + (uint)(int)c.A3;
            c.V1 = s.ReadU16(c.At - 8144);
            c.V0 = c.V0 - c.V1;
            s.WriteU16(c.T1 + 2, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 8144;
            if (c.A2 != 0)
            {
                c.V0 = c.V0 + c.A3;
                c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
                // Computes 3v/4 rounded toward zero: a negative product gets 3 added before the
                // arithmetic shift. So v = -10 gives (-30 + 3) >> 2 = -7, and v = 10 gives 7.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = 0 - c.V0;
                goto L0;
            }
            // The high word of 2v times 1431655766 (the two halves joined), minus the sign bit, is
            // 2v/3 rounded toward zero. So v = 10 gives 6 and v = -10 gives -7 - (-1) = -6.
            c.A0 = 1431633920u;
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
            c.A0 = c.A0 | 21846;
            c.V1 = c.V1 << 1;
            mulHiLo = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)mulHiLo;
            c.HI = (uint)(mulHiLo >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 - c.V1;
            c.V0 = 0 - c.V0;
            goto L0;
        }
        c.A3 = c.T0 << 3;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13274);
        c.At = 2149056512u;
        c.At = c.At + (uint)(int)c.A3;
        c.V1 = s.ReadU16(c.At - 8144);
        c.V0 = c.V0 + c.V1;
        s.WriteU16(c.T1 + 2, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8144;
        if (c.A2 == 0)
        {
            c.A0 = 1431633920u;
        }
        else
        {
            c.A0 = 1431633920u;
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            goto L0;
        }
        c.V0 = c.V0 + c.A3;
        c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
        c.A0 = c.A0 | 21846;
        c.V1 = c.V1 << 1;
        long mulHiLo1 = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)mulHiLo1;
        c.HI = (uint)(mulHiLo1 >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
    L0:
        s.WriteU16(c.A1, (ushort)c.V0);
        // The y half uses the row's +2 and +6 halfwords (table base 2149056512 - 8142) and the
        // global at 2147942400 + 13278. It makes the same 3/4 or 2/3 choice but is never negated.
        c.A3 = c.T0 << 3;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13278);
        c.At = 2149056512u;
        c.At = c.At + (uint)(int)c.A3;
        c.V1 = s.ReadU16(c.At - 8142);
        c.V0 = c.V0 + c.V1;
        s.WriteU16(c.T1 + 6, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8142;
        if (c.A2 == 0)
        {
            c.A0 = 1431633920u;
        }
        else
        {
            c.A0 = 1431633920u;
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            goto L1;
        }
        c.V0 = c.V0 + c.A3;
        c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
        c.A0 = c.A0 | 21846;
        c.V1 = c.V1 << 1;
        long mulHiLo2 = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)mulHiLo2;
        c.HI = (uint)(mulHiLo2 >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
    L1:
        s.WriteU16(c.A1 + 2, (ushort)c.V0);
        // The 24-byte frame opened at entry is never used and is simply released.
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Works like func_162000_8017B87C, with the entity in A0 and the pair written through A1, but
    /// a zero A2 halves the extents (rounding toward zero) instead of taking 2/3; a nonzero A2
    /// still gives 3/4. The halfword at 2147942400 + 13292 again flips only the x anchor offset and
    /// the x output.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_162000_8017BA38_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU8(c.V0 + 13444);
        c.V1 = 2147942400u;
        c.V1 = s.ReadU16(c.V1 + 13292);
        if (c.V1 == 0)
        {
            c.T0 = c.V0 - 65;
        }
        else
        {
            c.T0 = c.V0 - 65;
            c.A3 = c.T0 << 3;
            c.V0 = 2147942400u;
            c.V0 = s.ReadU16(c.V0 + 13274);
            c.At = 2149056512u;
            c.At = c.At + (uint)(int)c.A3;
            c.V1 = s.ReadU16(c.At - 8144);
            c.V0 = c.V0 - c.V1;
            s.WriteU16(c.A0 + 2, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 8144;
            if (c.A2 != 0)
            {
                c.V0 = c.V0 + c.A3;
                c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
            }
            else
            {
                c.V0 = c.V0 + c.A3;
                c.V1 = s.ReadU16(c.V0 + 4);
                // Halves toward zero: the value is sign-extended from 16 bits, its sign bit is
                // added, and the sum is shifted. So -5 gives (-5 + 1) >> 1 = -2, and 5 gives 2.
                c.V1 = (uint)(int)c.V1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
            }
            c.V0 = 0 - c.V0;
            s.WriteU16(c.A1, (ushort)c.V0);
            goto L0;
        }
        c.A3 = c.T0 << 3;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13274);
        c.At = 2149056512u;
        c.At = c.At + (uint)(int)c.A3;
        c.V1 = s.ReadU16(c.At - 8144);
        c.V0 = c.V0 + c.V1;
        s.WriteU16(c.A0 + 2, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8144;
        if (c.A2 != 0)
        {
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            s.WriteU16(c.A1, (ushort)c.V0);
            goto L1;
        }
        c.V0 = c.V0 + c.A3;
        c.V0 = s.ReadU16(c.V0 + 4);
        c.V0 = (uint)(int)c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        s.WriteU16(c.A1, (ushort)c.V1);
    // Both paths meet here with A3 holding the row offset (index * 8) for the y half.
    L0:
        c.A3 = c.T0 << 3;
    L1:
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13278);
        c.At = 2149056512u;
        c.At = c.At + (uint)(int)c.A3;
        c.V1 = s.ReadU16(c.At - 8142);
        c.V0 = c.V0 + c.V1;
        s.WriteU16(c.A0 + 6, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8142;
        if (c.A2 != 0)
        {
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 4);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            s.WriteU16(c.A1 + 2, (ushort)c.V0);
        }
        else
        {
            c.V0 = c.V0 + c.A3;
            c.V0 = s.ReadU16(c.V0 + 4);
            c.V0 = (uint)(int)c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            s.WriteU16(c.A1 + 2, (ushort)c.V1);
        }
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Effect routine for the entity in A0. It ends the entity through 0x8017e080 unless the byte
    /// at 2147942400 + 13444 is 65 to 71 and the halfword at + 12134 is nonzero. Step 0 requests 80
    /// records, gives each a random start delay and sets a count of 40 at +124; step 1 counts that
    /// down and ends the entity at zero. On each call, a record waits out its delay, then picks a
    /// random point on a ring around the centre. It then moves inward by 1/15 of its offset per
    /// call while its quad steps through func_162000_8017B784.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU8(c.V0 + 13444);
        c.SP = c.SP - 72;
        s.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        s.WriteU32(c.SP + 64, c.RA);
        s.WriteU32(c.SP + 60, c.S7);
        s.WriteU32(c.SP + 56, c.S6);
        s.WriteU32(c.SP + 52, c.S5);
        s.WriteU32(c.SP + 48, c.S4);
        s.WriteU32(c.SP + 44, c.S3);
        s.WriteU32(c.SP + 40, c.S2);
        c.V0 = c.V0 - 65;
        // Subtracting 65 and comparing unsigned accepts exactly 65 through 71; smaller values wrap
        // to large numbers and fail.
        c.V0 = (c.V0 < 7u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            s.WriteU32(c.SP + 36, c.S1);
        }
        else
        {
            s.WriteU32(c.SP + 36, c.S1);
            c.V0 = 2147942400u;
            c.V0 = s.ReadU16(c.V0 + 12134);
            if (c.V0 != 0)
            {
                c.V0 = 2147942400u;
                c.V0 = s.ReadU16(c.V0 + 13292);
                if (c.V0 == 0)
                {
                    // Centre x is the halfword at 2147942400 + 13274 plus 12, or minus 12
                    // (4294967284) when the halfword at + 13292 is nonzero. Centre y is the
                    // halfword at + 13278 minus 26, or minus 31 when bit 1 of the byte at + 13297
                    // is set. S7 and S6 keep the centre for the update loop.
                    c.A0 = 12;
                }
                else
                {
                    c.A0 = 12;
                    c.A0 = 4294967284u;
                }
                c.A1 = 2147942400u;
                c.A1 = s.ReadU16(c.A1 + 13278);
                c.V1 = 2147942400u;
                c.V1 = s.ReadU16(c.V1 + 13274);
                c.V0 = 2147942400u;
                c.V0 = s.ReadU8(c.V0 + 13297);
                c.S6 = c.A1 - 26;
                c.V1 = c.A0 + c.V1;
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    c.S7 = c.V1;
                }
                else
                {
                    c.S7 = c.V1;
                    c.S6 = c.A1 - 31;
                }
                // Dispatches on step +44: 0 runs setup, 1 counts down at L0, and any other value
                // goes straight to the update. S5 receives the high half of the divide-by-15
                // multiplier on every path.
                c.V1 = s.ReadU16(c.S0 + 44);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.S5 = 2290614272u;
                        goto L0;
                    }
                    c.S5 = 2290614272u;
                    goto L3;
                }
                // Calls the pointer at 2147745792 - 14408 with A0 = 4 and A1 = 80, the number of
                // records the loop below fills. Its 16-bit result, sign-extended, is stored at
                // +100, and -1 ends the entity with +100 left at -1.
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = s.ReadU32(c.V0 - 14408);
                c.A1 = 80;
                c.RA = 2149051592u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    s.WriteU32(c.S0 + 100, c.V0);
                    goto L1;
                }
                s.WriteU32(c.S0 + 100, c.V0);
                c.S1 = 0;
                // Records are 52 bytes wide from 2148007936 + 28652: ((v << 1) + v) << 2, then +
                // v, then << 2, equals v * 52, so index 3 starts 156 bytes in. Later records are
                // reached through the word at +0 of each record, not by stride.
                c.V1 = s.ReadU32(c.S0 + 100);
                c.V0 = 8781824;
                s.WriteU32(c.S0 + 52, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S2 = c.V0 + c.V1;
                c.V0 = 432;
                while (true)
                {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    s.WriteU16(c.S2 + 14, (ushort)c.V0);
                    c.V0 = 26;
                    s.WriteU16(c.S2 + 26, (ushort)c.V0);
                    s.WriteU8(c.S2 + 6, (byte)0);
                    s.WriteU8(c.S2 + 18, (byte)0);
                    s.WriteU8(c.S2 + 5, (byte)0);
                    c.RA = 2149051692u;
                    // Start delay +17 = rand() mod 24 + 1. The high word of rand() * 715827883,
                    // shifted right 2 and minus the sign, is the quotient by 24. For 100 that
                    // quotient is 4, leaving 100 - 96 = 4 and a delay of 5.
                    global::Recompiled.SoTN_main.rand(c, m);
                    c.V1 = 715784192;
                    c.V1 = c.V1 | 43691;
                    long mulHiLo = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mulHiLo;
                    c.HI = (uint)(mulHiLo >> 32);
                    c.S1 = c.S1 + 1;
                    c.V1 = (uint)((int)c.V0 >> 31);
                    s.WriteU8(c.S2 + 29, (byte)0);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 + 1;
                    s.WriteU8(c.S2 + 17, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = s.ReadU16(c.V1 + 13308);
                    c.V0 = 825;
                    s.WriteU16(c.S2 + 50, (ushort)c.V0);
                    // S1 counts to 80. Each record also gets +14 = 432, +26 = 26, +50 = 825 and
                    // +38 = halfword at 2147942400 + 13308 plus 4. Its state +5, quad stage +6,
                    // stage counter +18 and move step +29 start at 0.
                    c.V0 = ((int)c.S1 < 80) ? 1u : 0u;
                    c.V1 = c.V1 + 4;
                    s.WriteU16(c.S2 + 38, (ushort)c.V1);
                    c.S2 = s.ReadU32(c.S2 + 0);
                    if (c.V0 == 0) break;
                    c.V0 = 432;
                }
                c.V0 = 432;
                c.V0 = s.ReadU16(c.S0 + 44);
                c.V1 = 40;
                // +124 starts at 40 and +44 moves to 1, so following calls count down and the
                // entity ends after 40 more calls unless +124 is changed elsewhere.
                s.WriteU16(c.S0 + 124, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                s.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L2;
            L0:
                c.V0 = s.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                s.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) goto L3;
            }
        }
    L1:
        c.A0 = c.S0;
        c.RA = 2149051852u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        goto L6;
    L2:
        c.S5 = 2290614272u;
    L3:
        c.S5 = c.S5 | 34953;
        // S3 and S4 walk the paired halfword arrays at 2149056512 - 1026 (y) and - 1028 (x), 4
        // bytes per record. The loop ends when S3 reaches 2149056512 - 706, which is 80 steps.
        c.S3 = 2149056512u;
        c.S3 = c.S3 - 1026;
        c.V0 = s.ReadU32(c.S0 + 100);
        c.S4 = c.S3 - 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S2 = c.V1 + c.V0;
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            // State byte +5: 0 waits on the delay, 1 moves the point, and 2 or more is skipped.
            c.V1 = s.ReadU8(c.S2 + 5);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S7 << 16;
                    goto L4;
                }
                c.V0 = c.S7 << 16;
                goto L5;
            }
            // When the delay reaches 0 a ring point is chosen: the angle is the first rand()
            // sign-extended from 16 bits, and the radius is (second rand() & 31) + 32, so 32 to
            // 63.
            c.V0 = s.ReadU8(c.S2 + 17);
            c.V0 = c.V0 - 1;
            s.WriteU8(c.S2 + 17, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) goto L5;
            c.RA = 2149051984u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.S0 = c.V0;
            c.RA = 2149051992u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.S1 = c.V0 & 31;
            c.S1 = c.S1 + 32;
            c.RA = 2149052016u;
            // Offsets are (rcos(angle) >> 4) * radius >> 8, and the same with rsin; a value of
            // 4096 gives 256 * radius >> 8 = radius. x is the centre plus the cosine term, y the
            // centre minus the sine term, and the state becomes 1.
            global::Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mulHiLo;
            c.HI = (uint)(mulHiLo >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 + c.V0;
            s.WriteU16(c.S4, (ushort)c.V0);
            c.RA = 2149052048u;
            global::Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo1 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mulHiLo1;
            c.HI = (uint)(mulHiLo1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            s.WriteU16(c.S3, (ushort)c.V0);
            c.V0 = s.ReadU8(c.S2 + 5);
            c.V0 = c.V0 + 1;
            s.WriteU8(c.S2 + 5, (byte)c.V0);
            goto L5;
        // With step t at +29 and stored offset d from the centre, the position passed on is stored
        // - (d * t) / 15, so after 15 steps it sits on the centre. For d = 30 and t = 5 that is 30
        // - 10 = 20 from the centre. The stored point itself never changes.
        L4:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)(short)s.ReadU16(c.S4);
            c.A0 = s.ReadU8(c.S2 + 29);
            c.V0 = c.A1 - c.V0;
            long mulHiLo2 = (long)(int)c.V0 * (long)(int)c.A0;
            c.LO = (uint)mulHiLo2;
            c.HI = (uint)(mulHiLo2 >> 32);
            c.A3 = c.LO;
            long mulHiLo3 = (long)(int)c.A3 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo3;
            c.HI = (uint)(mulHiLo3 >> 32);
            c.A2 = (uint)(short)s.ReadU16(c.S3);
            c.V0 = c.S6 << 16;
            c.V1 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A2 - c.V0;
            long mulHiLo4 = (long)(int)c.V0 * (long)(int)c.A0;
            c.LO = (uint)mulHiLo4;
            c.HI = (uint)(mulHiLo4 >> 32);
            c.T0 = c.LO;
            long mulHiLo5 = (long)(int)c.T0 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo5;
            c.HI = (uint)(mulHiLo5 >> 32);
            c.A0 = c.S2;
            c.V1 = c.V1 + c.A3;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.A3 = (uint)((int)c.A3 >> 31);
            c.V1 = c.V1 - c.A3;
            c.A1 = c.A1 - c.V1;
            c.A1 = c.A1 << 16;
            c.V0 = s.ReadU8(c.S2 + 29);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.V0 + 1;
            s.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.T0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.T0 = (uint)((int)c.T0 >> 31);
            c.V0 = c.V0 - c.T0;
            c.A2 = c.A2 - c.V0;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149052248u;
            // The moved point goes to func_162000_8017B784 with the record in A0. A negative
            // result sets bit 3 of +50 and moves the state to 2; otherwise bit 3 is cleared (65527
            // has every bit set except bit 3).
            func_162000_8017B784_w1_050(c, m);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0)
            {
                c.V1 = s.ReadU8(c.S2 + 5);
                c.V0 = s.ReadU16(c.S2 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 8;
                s.WriteU16(c.S2 + 50, (ushort)c.V0);
                s.WriteU8(c.S2 + 5, (byte)c.V1);
            }
            else
            {
                c.V0 = s.ReadU16(c.S2 + 50);
                c.V0 = c.V0 & 65527;
                s.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
        L5:
            c.S2 = s.ReadU32(c.S2 + 0);
            c.S3 = c.S3 + 4;
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 706;
            c.V0 = ((int)c.S3 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S4 = c.S4 + 4;
        }
        c.S4 = c.S4 + 4;
    L6:
        c.RA = s.ReadU32(c.SP + 64);
        c.S7 = s.ReadU32(c.SP + 60);
        c.S6 = s.ReadU32(c.SP + 56);
        c.S5 = s.ReadU32(c.SP + 52);
        c.S4 = s.ReadU32(c.SP + 48);
        c.S3 = s.ReadU32(c.SP + 44);
        c.S2 = s.ReadU32(c.SP + 40);
        c.S1 = s.ReadU32(c.SP + 36);
        c.S0 = s.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Effect routine for the entity in A0, with the same 65–71 and 12134 gate. It places the
    /// entity at the computed centre. Step 0 requests 16 records, gives each the rim bytes of one
    /// 256-unit slice, and sets a radius of 4 at +124 and a life count of 40 at +126. Later steps
    /// grow the radius by 6 while it is below 40 and count +126 down. On every call, each record is
    /// rewritten as the centre plus two rim points at consecutive angles, with a shared byte value
    /// taken from the life count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU8(c.V0 + 13444);
        c.SP = c.SP - 64;
        s.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        s.WriteU32(c.SP + 56, c.RA);
        s.WriteU32(c.SP + 52, c.S7);
        s.WriteU32(c.SP + 48, c.S6);
        s.WriteU32(c.SP + 44, c.S5);
        s.WriteU32(c.SP + 40, c.S4);
        s.WriteU32(c.SP + 36, c.S3);
        s.WriteU32(c.SP + 32, c.S2);
        c.V0 = c.V0 - 65;
        c.V0 = (c.V0 < 7u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            s.WriteU32(c.SP + 24, c.S0);
        }
        else
        {
            s.WriteU32(c.SP + 24, c.S0);
            c.V0 = 2147942400u;
            c.V0 = s.ReadU16(c.V0 + 12134);
            if (c.V0 != 0)
            {
                c.V0 = 2147942400u;
                c.V0 = s.ReadU16(c.V0 + 13292);
                if (c.V0 == 0)
                {
                    // Entity +2 becomes the halfword at 2147942400 + 13274 ± 12, and +6 the
                    // halfword at + 13278 minus 26, changed to minus 31 only when bit 1 of the
                    // byte at + 13297 is set.
                    c.V1 = 12;
                }
                else
                {
                    c.V1 = 12;
                    c.V1 = 4294967284u;
                }
                c.V0 = 2147942400u;
                c.V0 = s.ReadU16(c.V0 + 13274);
                c.V0 = c.V1 + c.V0;
                s.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = s.ReadU16(c.V1 + 13278);
                c.V0 = c.V1 - 26;
                s.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = s.ReadU8(c.V0 + 13297);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 - 31;
                }
                else
                {
                    c.V0 = c.V1 - 31;
                    s.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                c.V1 = s.ReadU16(c.S1 + 44);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0) goto L2;
                    goto L0;
                }
                // Requests 16 records (A0 = 2, A1 = 16) through the pointer at 2147745792 - 14408;
                // -1 in +100 ends the entity.
                c.A0 = 2;
                c.V0 = 2147745792u;
                c.V0 = s.ReadU32(c.V0 - 14408);
                c.A1 = 16;
                c.RA = 2149052612u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    s.WriteU32(c.S1 + 100, c.V0);
                    goto L1;
                }
                s.WriteU32(c.S1 + 100, c.V0);
                c.S3 = 0;
                c.S5 = 4294967264u;
                c.S4 = 255;
                c.V1 = s.ReadU32(c.S1 + 100);
                c.V0 = 8781824;
                s.WriteU32(c.S1 + 52, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S2 = c.V0 + c.V1;
                // The angle for record i is (i << 24) >> 16, which is i * 256 for i below 128. The
                // 16 records cover 0 to 3840, and the next-angle term of the last one reaches
                // 4096.
                c.S0 = c.S3 << 24;
                while (true)
                {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149052704u;
                    // Bytes +12/+13 and +24/+25 are 32 + cos/128 and -32 - sin/128 for angles i
                    // and i + 1, cut to 8 bits; cos 4096 and sin 0 give 64 and 224. A +13 or +25
                    // below 4 is replaced with 255.
                    global::Recompiled.SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 + 32;
                    s.WriteU8(c.S2 + 12, (byte)c.V0);
                    c.RA = 2149052728u;
                    global::Recompiled.SoTN_main.rsin(c, m);
                    c.S3 = c.S3 + 1;
                    c.S0 = c.S3 << 24;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.S5 - c.V0;
                    s.WriteU8(c.S2 + 13, (byte)c.V0);
                    c.RA = 2149052764u;
                    global::Recompiled.SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 + 32;
                    s.WriteU8(c.S2 + 24, (byte)c.V0);
                    c.RA = 2149052788u;
                    global::Recompiled.SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V1 = s.ReadU8(c.S2 + 13);
                    c.V0 = c.S5 - c.V0;
                    c.V1 = (c.V1 < 4u) ? 1u : 0u;
                    if (c.V1 == 0)
                    {
                        s.WriteU8(c.S2 + 25, (byte)c.V0);
                    }
                    else
                    {
                        s.WriteU8(c.S2 + 25, (byte)c.V0);
                        s.WriteU8(c.S2 + 13, (byte)c.S4);
                    }
                    c.V0 = s.ReadU8(c.S2 + 25);
                    c.V0 = (c.V0 < 4u) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 32;
                    }
                    else
                    {
                        c.V0 = 32;
                        s.WriteU8(c.S2 + 25, (byte)c.S4);
                    }
                    // Sets fixed fields: +36/+37 and +48/+49 = 32/224, +14 = 351, +26 = 26, +7 =
                    // 4, +50 = 821 and +38 = halfword at 2147942400 + 13308 plus 2. Bytes +28..+30
                    // and +40..+42 become 255, and +4..+6 and +16..+18 become 0.
                    s.WriteU8(c.S2 + 48, (byte)c.V0);
                    s.WriteU8(c.S2 + 36, (byte)c.V0);
                    c.V0 = 224;
                    s.WriteU8(c.S2 + 49, (byte)c.V0);
                    s.WriteU8(c.S2 + 37, (byte)c.V0);
                    c.V0 = 351;
                    s.WriteU16(c.S2 + 14, (ushort)c.V0);
                    c.V0 = 26;
                    s.WriteU16(c.S2 + 26, (ushort)c.V0);
                    c.V0 = 4;
                    s.WriteU8(c.S2 + 17, (byte)0);
                    s.WriteU8(c.S2 + 18, (byte)0);
                    s.WriteU8(c.S2 + 16, (byte)0);
                    s.WriteU8(c.S2 + 5, (byte)0);
                    s.WriteU8(c.S2 + 6, (byte)0);
                    s.WriteU8(c.S2 + 4, (byte)0);
                    s.WriteU8(c.S2 + 40, (byte)c.S4);
                    s.WriteU8(c.S2 + 28, (byte)c.S4);
                    s.WriteU8(c.S2 + 41, (byte)c.S4);
                    s.WriteU8(c.S2 + 29, (byte)c.S4);
                    s.WriteU8(c.S2 + 42, (byte)c.S4);
                    s.WriteU8(c.S2 + 30, (byte)c.S4);
                    s.WriteU8(c.S2 + 7, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = s.ReadU16(c.V1 + 13308);
                    c.V0 = 821;
                    s.WriteU16(c.S2 + 50, (ushort)c.V0);
                    c.V0 = ((int)c.S3 < 16) ? 1u : 0u;
                    c.V1 = c.V1 + 2;
                    s.WriteU16(c.S2 + 38, (ushort)c.V1);
                    c.S2 = s.ReadU32(c.S2 + 0);
                    if (c.V0 == 0) break;
                    c.S0 = c.S3 << 24;
                }
                c.S0 = c.S3 << 24;
                c.A0 = c.S1;
                // +124 = 4 and +126 = 40 set the starting radius and the life count. +174, and
                // later +58, are copied from the entity whose address is in word +140, and
                // 0x8017e324 is called with A1 = 0 before +44 moves to 1.
                c.V1 = s.ReadU32(c.S1 + 140);
                c.V0 = 4;
                s.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = 40;
                s.WriteU16(c.S1 + 126, (ushort)c.V0);
                c.V0 = s.ReadU16(c.V1 + 174);
                c.A1 = 0;
                s.WriteU16(c.S1 + 174, (ushort)c.V0);
                c.RA = 2149053016u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e324);
                c.V1 = s.ReadU32(c.S1 + 140);
                c.V0 = s.ReadU16(c.S1 + 44);
                c.V1 = s.ReadU16(c.V1 + 58);
                c.V0 = c.V0 + 1;
                s.WriteU16(c.S1 + 16, 0);
                s.WriteU16(c.S1 + 18, 0);
                s.WriteU16(c.S1 + 44, (ushort)c.V0);
                s.WriteU16(c.S1 + 58, (ushort)c.V1);
                goto L2;
            L0:
                c.V0 = (uint)(short)s.ReadU16(c.S1 + 124);
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 6;
                }
                else
                {
                    c.V0 = c.V1 + 6;
                    s.WriteU16(c.S1 + 124, (ushort)c.V0);
                }
                c.V0 = s.ReadU16(c.S1 + 126);
                c.V0 = c.V0 - 1;
                s.WriteU16(c.S1 + 126, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) goto L2;
            }
        }
    L1:
        c.A0 = c.S1;
        c.RA = 2149053116u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        goto L3;
    L2:
        c.V0 = s.ReadU8(c.S1 + 124);
        c.V0 = c.V0 - 4;
        s.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = s.ReadU8(c.S1 + 124);
        c.V1 = (uint)(short)s.ReadU16(c.S1 + 126);
        c.V0 = c.V0 - 4;
        s.WriteU8(c.S1 + 71, (byte)c.V0);
        // The shared byte S4 is 128 while +126 is at least 16, otherwise +126 << 4: 15 gives 240,
        // 8 gives 128 and 1 gives 16.
        c.V0 = ((int)c.V1 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.S4 = 128;
        }
        else
        {
            c.S4 = 128;
            c.S4 = c.V1 << 4;
        }
        c.S3 = 0;
        c.S7 = s.ReadU16(c.S1 + 2);
        c.S6 = s.ReadU16(c.S1 + 6);
        c.V0 = s.ReadU32(c.S1 + 100);
        c.S5 = (uint)(short)s.ReadU16(c.S1 + 124);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S2 = c.V1 + c.V0;
        c.S0 = c.S3 << 24;
        // Each of the 16 records gets the centre at +32/+34 and +44/+46, rim point i at +8/+10 and
        // rim point i + 1 at +20/+22. Rim offsets use (trig >> 4) * radius >> 8, with the y term
        // subtracted.
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            s.WriteU16(c.S2 + 44, (ushort)c.S7);
            s.WriteU16(c.S2 + 32, (ushort)c.S7);
            s.WriteU16(c.S2 + 46, (ushort)c.S6);
            s.WriteU16(c.S2 + 34, (ushort)c.S6);
            s.WriteU8(c.S2 + 41, (byte)c.S4);
            s.WriteU8(c.S2 + 29, (byte)c.S4);
            s.WriteU8(c.S2 + 42, (byte)c.S4);
            s.WriteU8(c.S2 + 30, (byte)c.S4);
            s.WriteU8(c.S2 + 40, (byte)c.S4);
            s.WriteU8(c.S2 + 28, (byte)c.S4);
            c.RA = 2149053280u;
            global::Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo = (long)(int)c.V0 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo;
            c.HI = (uint)(mulHiLo >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 + c.V0;
            s.WriteU16(c.S2 + 8, (ushort)c.V0);
            c.RA = 2149053312u;
            global::Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo1 = (long)(int)c.V0 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo1;
            c.HI = (uint)(mulHiLo1 >> 32);
            // S1 is reused for i + 1, so the entity pointer it held is gone from here on; S3 takes
            // that value at the end of the iteration.
            c.S1 = c.S3 + 1;
            c.S0 = c.S1 << 24;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            s.WriteU16(c.S2 + 10, (ushort)c.V0);
            c.RA = 2149053356u;
            global::Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo2 = (long)(int)c.V0 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo2;
            c.HI = (uint)(mulHiLo2 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 + c.V0;
            s.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.RA = 2149053388u;
            global::Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulHiLo3 = (long)(int)c.V0 * (long)(int)c.S5;
            c.LO = (uint)mulHiLo3;
            c.HI = (uint)(mulHiLo3 >> 32);
            c.S3 = c.S1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            s.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = ((int)c.S3 < 16) ? 1u : 0u;
            c.S2 = s.ReadU32(c.S2 + 0);
            if (c.V0 == 0) break;
            c.S0 = c.S3 << 24;
        }
        c.S0 = c.S3 << 24;
    L3:
        c.RA = s.ReadU32(c.SP + 56);
        c.S7 = s.ReadU32(c.SP + 52);
        c.S6 = s.ReadU32(c.SP + 48);
        c.S5 = s.ReadU32(c.SP + 44);
        c.S4 = s.ReadU32(c.SP + 40);
        c.S3 = s.ReadU32(c.SP + 36);
        c.S2 = s.ReadU32(c.SP + 32);
        c.S1 = s.ReadU32(c.SP + 28);
        c.S0 = s.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// Effect routine for the entity in A0, with no range gate of its own. It first has
    /// func_162000_8017B87C set the entity anchor and fill an offset pair at SP+16 (A2 = 1, so 3/4
    /// scaling). Step 0 requests 32 records, scatters each record's points around the anchor with
    /// random bytes and a delay of 1 to 5, and sets +124 to 8. Step 1 counts +124 down and ends the
    /// entity at zero. Each record flips from state 0 to 1 when its delay expires, then to 2 on the
    /// next call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.SP = c.SP - 72;
        s.WriteU32(c.SP + 40, c.S2);
        c.S2 = c.A0;
        c.A1 = c.SP + 16;
        c.A2 = 1;
        s.WriteU32(c.SP + 68, c.RA);
        s.WriteU32(c.SP + 64, c.FP);
        s.WriteU32(c.SP + 60, c.S7);
        s.WriteU32(c.SP + 56, c.S6);
        s.WriteU32(c.SP + 52, c.S5);
        s.WriteU32(c.SP + 48, c.S4);
        s.WriteU32(c.SP + 44, c.S3);
        s.WriteU32(c.SP + 36, c.S1);
        s.WriteU32(c.SP + 32, c.S0);
        c.RA = 2149053540u;
        // The pair written at SP+16 and SP+18 becomes the offset between each record's two points
        // in step 0.
        func_162000_8017B87C_w1_050(c, m);
        c.V0 = 2147942400u;
        c.V0 = s.ReadU16(c.V0 + 13292);
        c.V1 = s.ReadU16(c.S2 + 44);
        if (c.V1 == 0)
        {
            // +20 takes the halfword at 2147942400 + 13292 on every call, before the step test.
            s.WriteU16(c.S2 + 20, (ushort)c.V0);
        }
        else
        {
            s.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.S3 = 0;
                goto L0;
            }
            c.S3 = 0;
            goto L3;
        }
        // Requests 32 records (A0 = 2, A1 = 32); -1 ends the entity through L1.
        c.A0 = 2;
        c.V0 = 2147745792u;
        c.V0 = s.ReadU32(c.V0 - 14408);
        c.A1 = 32;
        c.RA = 2149053608u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 == c.V1)
        {
            s.WriteU32(c.S2 + 100, c.V0);
            goto L1;
        }
        s.WriteU32(c.S2 + 100, c.V0);
        c.S3 = 0;
        c.S5 = 32;
        c.S4 = 715784192;
        // Anchor x is parked at SP+24 and reloaded each iteration because A3 is overwritten. FP
        // holds anchor y, and S7 and S6 hold the offset pair.
        c.A3 = s.ReadU16(c.S2 + 2);
        c.S4 = c.S4 | 43691;
        s.WriteU16(c.SP + 24, (ushort)c.A3);
        c.FP = s.ReadU16(c.S2 + 6);
        c.V0 = 8781824;
        s.WriteU32(c.S2 + 52, c.V0);
        c.S7 = s.ReadU16(c.SP + 16);
        c.V1 = s.ReadU32(c.S2 + 100);
        c.S6 = s.ReadU16(c.SP + 18);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Bytes +16..+18 become 32. Byte +4 = (rand & 31) - 128, from 128 to 159; +5 = (rand &
            // 31) + 96, from 96 to 127; +6 = rand | 224, from 224 to 255.
            s.WriteU8(c.S1 + 16, (byte)c.S5);
            s.WriteU8(c.S1 + 17, (byte)c.S5);
            s.WriteU8(c.S1 + 18, (byte)c.S5);
            c.RA = 2149053724u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 - 128;
            s.WriteU8(c.S1 + 4, (byte)c.V0);
            c.RA = 2149053740u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 + 96;
            s.WriteU8(c.S1 + 5, (byte)c.V0);
            c.RA = 2149053756u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.V0 = c.V0 | 224;
            s.WriteU8(c.S1 + 6, (byte)c.V0);
            c.RA = 2149053768u;
            global::Recompiled.SoTN_main.rand(c, m);
            c.S0 = c.V0;
            // The y jitter is rand() mod 24 - 12, using the same 715827883 quotient, so -12 to 11;
            // +10 is anchor y plus this jitter. The x jitter below is computed the same way for
            // +8.
            long mulHiLo = (long)(int)c.S0 * (long)(int)c.S4;
            c.LO = (uint)mulHiLo;
            c.HI = (uint)(mulHiLo >> 32);
            c.V0 = (uint)((int)c.S0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.S0 = c.S0 - c.V0;
            c.S0 = c.S0 - 12;
            c.RA = 2149053816u;
            global::Recompiled.SoTN_main.rand(c, m);
            long mulHiLo1 = (long)(int)c.V0 * (long)(int)c.S4;
            c.LO = (uint)mulHiLo1;
            c.HI = (uint)(mulHiLo1 >> 32);
            c.S0 = c.FP + c.S0;
            c.V1 = (uint)((int)c.V0 >> 31);
            s.WriteU16(c.S1 + 10, (ushort)c.S0);
            s.WriteU8(c.S1 + 28, (byte)0);
            c.A3 = s.ReadU16(c.SP + 24);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 12;
            c.V0 = c.A3 + c.V0;
            s.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = s.ReadU16(c.S1 + 10);
            c.V1 = s.ReadU16(c.S1 + 8);
            // Second point: +20/+22 is the first point plus the offset pair from
            // func_162000_8017B87C, so every record spans the same vector.
            c.V0 = c.S6 + c.V0;
            c.V1 = c.S7 + c.V1;
            s.WriteU16(c.S1 + 22, (ushort)c.V0);
            s.WriteU16(c.S1 + 20, (ushort)c.V1);
            c.RA = 2149053908u;
            global::Recompiled.SoTN_main.rand(c, m);
            // Delay +40 = rand() mod 5 + 1, from 1 to 5. The high word of rand() * 1717986919,
            // shifted right 1 and minus the sign, is the quotient by 5. For 17 the quotient is 3
            // and the remainder 2, giving a delay of 3.
            c.V1 = 1717960704;
            c.V1 = c.V1 | 26215;
            long mulHiLo2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mulHiLo2;
            c.HI = (uint)(mulHiLo2 >> 32);
            c.S3 = c.S3 + 1;
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 1;
            s.WriteU8(c.S1 + 40, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = s.ReadU16(c.V1 + 13308);
            // +50 = 829 and +38 = halfword at 2147942400 + 13308 plus 4; S3 stops the loop after
            // 32 records.
            c.V0 = 829;
            s.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = ((int)c.S3 < 32) ? 1u : 0u;
            c.V1 = c.V1 + 4;
            s.WriteU16(c.S1 + 38, (ushort)c.V1);
            c.S1 = s.ReadU32(c.S1 + 0);
            if (c.V0 == 0) break;
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        // Setup tail: +174 and +58 come from the entity addressed by word +140, and 0x8017e324 is
        // called with A1 = 0. Then +16 = 24, byte +70 = 24, byte +71 = 8, +18 = 0 and +124 = 8,
        // and +44 advances.
        c.V0 = s.ReadU32(c.S2 + 140);
        c.V0 = s.ReadU16(c.V0 + 174);
        c.A1 = 0;
        s.WriteU16(c.S2 + 174, (ushort)c.V0);
        c.RA = 2149054024u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e324);
        c.V1 = s.ReadU16(c.S2 + 44);
        c.V0 = s.ReadU32(c.S2 + 140);
        c.V1 = c.V1 + 1;
        c.A0 = s.ReadU16(c.V0 + 58);
        c.V0 = 24;
        s.WriteU16(c.S2 + 16, (ushort)c.V0);
        c.V0 = 24;
        s.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 8;
        s.WriteU8(c.S2 + 71, (byte)c.V0);
        c.V0 = 8;
        s.WriteU16(c.S2 + 18, 0);
        s.WriteU16(c.S2 + 124, (ushort)c.V0);
        s.WriteU16(c.S2 + 44, (ushort)c.V1);
        s.WriteU16(c.S2 + 58, (ushort)c.A0);
        goto L2;
    L0:
        c.V0 = s.ReadU16(c.S2 + 124);
        c.V0 = c.V0 - 1;
        s.WriteU16(c.S2 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L3;
    L1:
        c.A0 = c.S2;
        c.RA = 2149054124u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        goto L6;
    // S3 is reset so that the update loop counts exactly 32 records from the start of the chain.
    L2:
        c.S3 = 0;
    L3:
        c.V0 = s.ReadU32(c.S2 + 100);
        c.A0 = 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S1 = c.V1 + c.V0;
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            // State byte +28: 0 counts down the +40 delay and, at zero, becomes 1 with bit 3 of
            // +50 cleared; 1 becomes 2 with bit 3 set; 2 or more is left alone. A record therefore
            // changes on two consecutive calls once its delay ends.
            c.V0 = s.ReadU8(c.S1 + 28);
            if (c.V0 != 0)
            {
                if (c.V0 != c.A0) goto L5;
            }
            else
            {
                c.V0 = s.ReadU8(c.S1 + 40);
                c.V0 = c.V0 - 1;
                s.WriteU8(c.S1 + 40, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) goto L5;
                c.V1 = s.ReadU8(c.S1 + 28);
                c.V0 = s.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 & 65527;
                goto L4;
            }
            c.V1 = s.ReadU8(c.S1 + 28);
            c.V0 = s.ReadU16(c.S1 + 50);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 8;
        L4:
            s.WriteU16(c.S1 + 50, (ushort)c.V0);
            s.WriteU8(c.S1 + 28, (byte)c.V1);
        L5:
            c.S1 = s.ReadU32(c.S1 + 0);
            c.S3 = c.S3 + 1;
            c.V0 = ((int)c.S3 < 32) ? 1u : 0u;
        } while (c.V0 != 0);
    L6:
        c.RA = s.ReadU32(c.SP + 68);
        c.FP = s.ReadU32(c.SP + 64);
        c.S7 = s.ReadU32(c.SP + 60);
        c.S6 = s.ReadU32(c.SP + 56);
        c.S5 = s.ReadU32(c.SP + 52);
        c.S4 = s.ReadU32(c.SP + 48);
        c.S3 = s.ReadU32(c.SP + 44);
        c.S2 = s.ReadU32(c.SP + 40);
        c.S1 = s.ReadU32(c.SP + 36);
        c.S0 = s.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Effect routine for the entity in A0, with the 65–71 and 12134 gate. Step 0 requests 8
    /// records, lays their start points along the offset vector from func_162000_8017BA38 with
    /// small random jitter and delays of 1, 3, ..., 15, and sets +124 to 24. Step 1 counts +124
    /// down and ends the entity at zero. Each record waits out its delay, then its stored y drops
    /// by 1 per call while func_162000_8017B784 steps its quad to the end.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_050(CpuContext c, IMemory m)
    {
        var s = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = s.ReadU8(c.V0 + 13444);
        c.SP = c.SP - 96;
        s.WriteU32(c.SP + 64, c.S2);
        c.S2 = c.A0;
        s.WriteU32(c.SP + 92, c.RA);
        s.WriteU32(c.SP + 88, c.FP);
        s.WriteU32(c.SP + 84, c.S7);
        s.WriteU32(c.SP + 80, c.S6);
        s.WriteU32(c.SP + 76, c.S5);
        s.WriteU32(c.SP + 72, c.S4);
        s.WriteU32(c.SP + 68, c.S3);
        s.WriteU32(c.SP + 60, c.S1);
        c.V0 = c.V0 - 65;
        c.V0 = (c.V0 < 7u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            s.WriteU32(c.SP + 56, c.S0);
        }
        else
        {
            s.WriteU32(c.SP + 56, c.S0);
            c.V0 = 2147942400u;
            c.V0 = s.ReadU16(c.V0 + 12134);
            if (c.V0 != 0)
            {
                // Byte +49 with bit 7 masked off is kept at SP+24. A value of exactly 1 selects
                // 3/4 scaling in func_162000_8017BA38 (otherwise the extents are halved), and a
                // value of 0 gives the records +50 = 889 instead of 825.
                c.V0 = s.ReadU8(c.S2 + 49);
                c.V1 = s.ReadU16(c.S2 + 44);
                c.V0 = c.V0 & 127;
                if (c.V1 == 0)
                {
                    s.WriteU32(c.SP + 24, c.V0);
                }
                else
                {
                    s.WriteU32(c.SP + 24, c.V0);
                    c.V0 = 1;
                    if (c.V1 != c.V0) goto L3;
                    goto L1;
                }
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = s.ReadU32(c.V0 - 14408);
                c.A1 = 8;
                c.RA = 2149054504u;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    s.WriteU32(c.S2 + 100, c.V0);
                    goto L2;
                }
                s.WriteU32(c.S2 + 100, c.V0);
                c.V0 = 8781824;
                s.WriteU32(c.S2 + 52, c.V0);
                c.A3 = s.ReadU32(c.SP + 24);
                c.V0 = 1;
                if (c.A3 != c.V0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = c.SP + 16;
                    c.A2 = 1;
                    goto L0;
                }
                c.A1 = c.SP + 16;
                c.A2 = 0;
            L0:
                c.RA = 2149054576u;
                func_162000_8017BA38_w1_050(c, m);
                c.V0 = 2147942400u;
                c.V0 = s.ReadU8(c.V0 + 13297);
                c.V1 = s.ReadU16(c.SP + 16);
                c.A0 = s.ReadU16(c.SP + 18);
                // With bit 1 of the byte at 2147942400 + 13297 set, entity y at +6 is lowered by 1
                // when the byte at + 13444 is 67 or 68, and by 3 otherwise, before the start
                // points are laid.
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    c.S6 = 0;
                }
                else
                {
                    c.S6 = 0;
                    c.V0 = 2147942400u;
                    c.V0 = s.ReadU8(c.V0 + 13444);
                    c.V0 = c.V0 - 67;
                    c.V0 = (c.V0 < 2u) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = s.ReadU16(c.S2 + 6);
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = s.ReadU16(c.S2 + 6);
                        c.V0 = c.V0 - 3;
                    }
                    s.WriteU16(c.S2 + 6, (ushort)c.V0);
                    c.S6 = 0;
                }
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                s.WriteU32(c.SP + 40, c.V0);
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S5 = 0;
                c.S4 = 0;
                s.WriteU32(c.SP + 48, c.V0);
                c.A3 = s.ReadU16(c.S2 + 2);
                c.S3 = 0;
                s.WriteU16(c.SP + 32, (ushort)c.A3);
                c.V1 = s.ReadU32(c.S2 + 100);
                c.FP = s.ReadU16(c.S2 + 6);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                while (true)
                {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Start point i: x = anchor x + (i * dx) / 8 + rand() mod 4, and y = anchor y
                    // + (i * dy) / 8 + rand() mod 10. Each division rounds toward zero because 7
                    // is added to negatives before the shift. With dx = 40, i = 3 gives 120 / 8 =
                    // 15 before the jitter.
                    if ((int)c.S3 >= 0)
                    {
                        c.V0 = c.S3;
                    }
                    else
                    {
                        c.V0 = c.S3;
                        c.V0 = c.S3 + 7;
                    }
                    c.S0 = c.S4;
                    c.A3 = s.ReadU16(c.SP + 32);
                    c.V0 = (uint)((int)c.V0 >> 3);
                    if ((int)c.S4 >= 0)
                    {
                        c.S7 = c.A3 + c.V0;
                    }
                    else
                    {
                        c.S7 = c.A3 + c.V0;
                        c.S0 = c.S4 + 7;
                    }
                    c.S0 = (uint)((int)c.S0 >> 3);
                    c.S0 = c.FP + c.S0;
                    c.RA = 2149054796u;
                    global::Recompiled.SoTN_main.rand(c, m);
                    // rand() mod 10 uses the same multiplier as the mod 5 above but shifts the
                    // high word right by 2, giving the quotient by 10. For 27 the quotient is 2
                    // and the remainder 7.
                    c.V1 = 1717960704;
                    c.V1 = c.V1 | 26215;
                    long mulHiLo = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mulHiLo;
                    c.HI = (uint)(mulHiLo >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 2;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 1;
                    c.V0 = c.V0 - c.V1;
                    c.S0 = c.S0 + c.V0;
                    c.RA = 2149054848u;
                    global::Recompiled.SoTN_main.rand(c, m);
                    c.V1 = c.V0;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)((int)c.V0 >> 2);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.V1 + 3;
                        c.V0 = (uint)((int)c.V0 >> 2);
                    }
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.S7 + c.V0;
                    c.At = 2149056512u;
                    c.At = c.At + c.S5;
                    // Points go to the shared pair arrays at 2149056512 - 1028 (x) and - 1026 (y),
                    // 4 bytes apart. These are the first 8 entries of the arrays that
                    // func_ptr_80170004 fills with 80.
                    s.WriteU16(c.At - 1028, (ushort)c.V0);
                    c.V0 = 432;
                    c.At = 2149056512u;
                    c.At = c.At + c.S5;
                    s.WriteU16(c.At - 1026, (ushort)c.S0);
                    s.WriteU16(c.S1 + 14, (ushort)c.V0);
                    c.V0 = 26;
                    s.WriteU16(c.S1 + 26, (ushort)c.V0);
                    // Delay +17 = 2i + 1, so records start 2 calls apart: 1, 3, ..., 15.
                    c.V0 = c.S6 << 1;
                    c.V0 = c.V0 + 1;
                    s.WriteU8(c.S1 + 6, (byte)0);
                    s.WriteU8(c.S1 + 18, (byte)0);
                    s.WriteU8(c.S1 + 5, (byte)0);
                    s.WriteU8(c.S1 + 17, (byte)c.V0);
                    s.WriteU8(c.S1 + 29, (byte)0);
                    c.V1 = 2147942400u;
                    c.V1 = s.ReadU16(c.V1 + 13308);
                    c.V0 = 825;
                    s.WriteU16(c.S1 + 50, (ushort)c.V0);
                    s.WriteU16(c.S1 + 38, (ushort)c.V1);
                    c.A3 = s.ReadU32(c.SP + 24);
                    if (c.A3 != 0)
                    {
                        c.S5 = c.S5 + 4;
                    }
                    else
                    {
                        c.S5 = c.S5 + 4;
                        c.V0 = 889;
                        s.WriteU16(c.S1 + 50, (ushort)c.V0);
                    }
                    c.S6 = c.S6 + 1;
                    c.A3 = s.ReadU32(c.SP + 48);
                    c.V0 = ((int)c.S6 < 8) ? 1u : 0u;
                    c.S4 = c.S4 + c.A3;
                    c.A3 = s.ReadU32(c.SP + 40);
                    c.S1 = s.ReadU32(c.S1 + 0);
                    if (c.V0 == 0) break;
                    c.S3 = c.S3 + c.A3;
                }
                c.S3 = c.S3 + c.A3;
                c.V0 = s.ReadU16(c.S2 + 44);
                c.V1 = 24;
                // +124 = 24 and +44 moves to 1; later calls decrement +124 at L1 and end the
                // entity when it reaches 0.
                s.WriteU16(c.S2 + 124, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                s.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L3;
            L1:
                c.V0 = s.ReadU16(c.S2 + 124);
                c.V0 = c.V0 - 1;
                s.WriteU16(c.S2 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) goto L3;
            }
        }
    L2:
        c.A0 = c.S2;
        c.RA = 2149055084u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8017e080);
        goto L6;
    L3:
        c.S0 = 2149056512u;
        c.S0 = c.S0 - 1026;
        c.V0 = s.ReadU32(c.S2 + 100);
        c.S2 = 0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S1 = c.V1 + c.V0;
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
            // State +5: 0 counts +17 down and becomes 1 at zero without moving; 1 draws the quad
            // at the stored point; 2 or more is skipped.
            c.V1 = s.ReadU8(c.S1 + 5);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L5;
                goto L4;
            }
            c.V0 = s.ReadU8(c.S1 + 17);
            c.V0 = c.V0 - 1;
            s.WriteU8(c.S1 + 17, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) goto L5;
            c.V0 = s.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + 1;
            s.WriteU8(c.S1 + 5, (byte)c.V0);
            goto L5;
        L4:
            c.At = 2149056512u;
            c.At = c.At + c.S2;
            c.A1 = (uint)(short)s.ReadU16(c.At - 1028);
            c.A2 = (uint)(short)s.ReadU16(c.S0);
            c.A0 = c.S1;
            c.RA = 2149055244u;
            // After the quad call the stored y drops by 1, even on the call where the stage
            // sequence ends, so each active point moves one unit per call.
            func_162000_8017B784_w1_050(c, m);
            c.V1 = s.ReadU16(c.S0);
            c.V1 = c.V1 - 1;
            c.At = 2149056512u;
            c.At = c.At + c.S2;
            s.WriteU16(c.At - 1026, (ushort)c.V1);
            // A negative result sets bit 3 of +50 and moves the state to 2; otherwise bit 3 is
            // cleared.
            if ((int)c.V0 < 0)
            {
                c.V1 = s.ReadU8(c.S1 + 5);
                c.V0 = s.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 8;
                s.WriteU16(c.S1 + 50, (ushort)c.V0);
                s.WriteU8(c.S1 + 5, (byte)c.V1);
            }
            else
            {
                c.V0 = s.ReadU16(c.S1 + 50);
                c.V0 = c.V0 & 65527;
                s.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
        L5:
            c.S1 = s.ReadU32(c.S1 + 0);
            c.S0 = c.S0 + 4;
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 994;
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S2 = c.S2 + 4;
        }
        c.S2 = c.S2 + 4;
    L6:
        c.RA = s.ReadU32(c.SP + 92);
        c.FP = s.ReadU32(c.SP + 88);
        c.S7 = s.ReadU32(c.SP + 84);
        c.S6 = s.ReadU32(c.SP + 80);
        c.S5 = s.ReadU32(c.SP + 76);
        c.S4 = s.ReadU32(c.SP + 72);
        c.S3 = s.ReadU32(c.SP + 68);
        c.S2 = s.ReadU32(c.SP + 64);
        c.S1 = s.ReadU32(c.SP + 60);
        c.S0 = s.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// Has an empty body: it returns with every register and all memory unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_050(CpuContext c, IMemory m)
    {
        // Returns 50 in V0 and changes nothing else.
        c.V0 = 50;
    }

    /// <summary>
    /// Has an empty body: no register or memory is touched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_050(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// This and the WeaponUnused entries after it are empty as well and leave all state as they
    /// found it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_050(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_050(CpuContext c, IMemory m)
    {
    }
}
