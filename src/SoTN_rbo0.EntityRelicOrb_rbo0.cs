/*
 * Runs one frame of a stepped state machine for the object record passed in c.A0, using the
 * halfword step at +44 to pick a handler through a jump table. Each handler edits a chain of draw
 * primitives and fields of the record, and most paths then fall into a shared per-frame update.
 * The early steps claim a slot in a 31-entry table and a primitive chain, then set a bobbing
 * motion. On collection they clear an image region, render a name into a byte buffer, expand and
 * spin the primitives over 8-frame timers, and slide them away before destroying the object. The
 * shared update spawns sparkle primitives from the fourth primitive onward and fades them. A
 * second group of steps reads a width and height, draws a framed box, renders text into it, grows
 * it over 8 frames and destroys it once a counter passes the lifetime at +48.
 */
using System.Runtime.CompilerServices;
using Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public void EntityRelicOrb_rbo0(CpuContext c, IMemory m)
    {
        // The memory is cast to the concrete type only for its typed reads and writes; every
        // access below goes through it.
        var mem = (PSMemory)m;
        long product;

        // Opens an 80-byte stack frame and spills RA and S0–S5 into it, so that the handlers can
        // use those registers freely. S1 takes the record pointer from A0 and keeps it for the
        // whole call.
        c.SP -= 80u;
        mem.WriteU32(c.SP + 52u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S5);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 56u, c.S2);
        mem.WriteU32(c.SP + 48u, c.S0);
        // S4 is the halfword at +48 with bit 15 cleared. It serves as an index into a flag byte
        // table and into a 16-byte-per-entry table that is read in the setup and name steps.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.S4 = (uint)(c.V0 & 0x7FFFu);
        // While the step is 1–4, a nonzero byte at +72 forces the step to 5. This skips the
        // remaining setup steps.
        if ((c.V1 != 0u) && (c.V1 < 5u))
        {
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if ((c.V0 != 0u))
            {
                mem.WriteU16(c.S1 + 44u, (ushort)(5u));
                c.V1 = mem.ReadU16(c.S1 + 44u);
            }
        }
        // Steps 10 and above have no table entry and go straight to the shared update. The shift
        // is repeated on both branches because V0 must hold step*4 either way.
        c.V0 = (c.V1 < 10u) ? 1u : 0u;
        if ((c.V0 == 0u))
        {
            c.V0 = c.V1 << 2;
            goto L_Update;
        }
        // Step*4 indexes a table of 4-byte handler addresses. The switch maps each known address
        // to its label.
        c.V0 = c.V1 << 2;
        c.At = 2149122048u + c.V0;
        c.V0 = mem.ReadU32(c.At + 14184u);
        switch (c.V0)
        {
            case 2149188044u: goto L_Init;
            case 2149188508u: goto L_Float;
            case 2149188604u: goto L_Collect;
            case 2149189052u: goto L_DrawName;
            case 2149189252u: goto L_Expand;
            case 2149189428u: goto L_Spin;
            case 2149189804u: goto L_Slide;
            case 2149190156u: goto L_Update;
            case 2149191036u: goto L_MsgInit;
            case 2149191264u: goto L_MsgBox;
            case 2149191740u: goto L_MsgText;
            case 2149191956u: goto L_MsgGrow;
            case 2149192216u: goto L_MsgFade;
        }
        // An address that matches no label is handed to the dispatcher, and the method returns
        // straight after that call.
        Dispatcher.Call(c, m, c.V0);
        return;

    // If bit 0 of the flag byte for index S4 is already set, the object is destroyed at once and
    // no setup takes place.
    L_Init:
        c.V0 = c.S4 & 0xFFFFu;
        c.At = 2148073472u + c.V0;
        c.V0 = (uint)(mem.ReadU8(c.At + 31076u) & 0x1u);
        if ((c.V0 != 0u)) goto L_Destroy;
        c.A0 = 2149056512u + 1076u;
        c.S0 = 0u;
        c.RA = 2149188092u;
        InitializeEntity_rbo0(c, m);
        c.S5 = 2149187584u + 29852u;
    // Scans up to 31 halfword slots for the first zero. S0 is sign-extended from 16 bits, and the
    // <<16 >>15 pair gives S0*2 as the byte offset. For example, S0=3 reads S5+6.
    L_FindSlot:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16((uint)((int)(c.S0 << 16) >> 15) + c.S5);
        if ((c.V0 == 0u)) goto L_SlotFound;
        c.S0 = c.S0 + 1u;
        if (((int)(c.S0 << 16) >> 16 < 31)) goto L_FindSlot;
    // If all 31 slots are busy, S3 ends at 31 and the object falls to L_NoSlot. A0=4 is loaded
    // here because it is the first argument of the allocation call that follows.
    L_SlotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        c.A0 = 4u;
        if ((c.V0 == 0u)) goto L_NoSlot;
        // Calls a function pointer read from a global with A0=4 and A1=7. The result is
        // sign-extended from 16 bits, and -1 is treated as failure.
        c.V0 = mem.ReadU32(2147745792u - 14408u);
        c.A1 = 7u;
        c.RA = 2149188192u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        c.V1 = 8388608u;
        if ((c.S2 != c.V0)) goto L_SetupPrims;
    // On failure the step is reset to 0, so the next frame runs L_Init again from the start.
    L_NoSlot:
        mem.WriteU16(c.S1 + 44u, (ushort)0);
        goto L_Return;

    // Stores the primitive index at +100 and the slot number at +140, and sets bit 0x800000 in the
    // flags at +52. The slot is then marked with 16 so that later scans see it as taken.
    L_SetupPrims:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        mem.WriteU32(c.S1 + 100u, c.S2);
        mem.WriteU16(c.S1 + 140u, (ushort)(c.S0));
        c.V0 = (uint)(c.V0 | c.V1);
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = (c.S3 << 1) + c.S5;
        c.V1 = 16u;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        // Entry S4 of the 16-byte table supplies the halfwords at +8 and +10. These go to another
        // function pointer together with the slot in A2.
        c.V1 = mem.ReadU32(2147745792u - 14256u);
        c.V0 = (c.S4 << 4) + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8u);
        c.A1 = mem.ReadU16(c.V0 + 10u);
        c.V0 = mem.ReadU32(2147745792u - 14292u);
        c.A2 = c.S3;
        c.RA = 2149188300u;
        Dispatcher.Call(c, m, c.V0);
        // This shift-and-add pattern computes index*52: (x*3*4 + x)*4. For example, index 2 gives
        // 104. The result is added to the base of a primitive array, and the same pattern recurs
        // wherever +100 is turned into a primitive address.
        c.V0 = ((((c.S2 << 1) + c.S2) << 2) + c.S2) << 2;
        c.V1 = 2148007936u + 28652u;
        c.A2 = c.V0 + c.V1;
        c.A3 = 0u;
        if ((c.A2 == 0u)) goto L_InitMotion;
        // Precomputes cell bounds from the slot. The low 3 bits give a column times 16, and bits
        // 3–4 give a row times 16. For slot 10 this gives 33/47 for one axis and 145/159 for the
        // other, with 474 at +14.
        c.T3 = 8u;
        c.T2 = 26u;
        c.T1 = c.S0 + 464u;
        c.V1 = c.S0;
        c.V0 = (c.V1 & 0x7u) << 4;
        c.T0 = c.V0 | 0x1u;
        c.A1 = c.V0 | 0xFu;
        c.V1 = (c.V1 & 0x18u) << 1;
        c.A0 = c.V1 | 0x81u;
        c.V1 = c.V1 | 0x8Fu;
    // Walks the primitive chain through the next pointer at offset 0 until it reaches null. Only
    // the first primitive gets the cell setup and 6 at +50. Every later one gets 8 at +50, the
    // value the sparkle search treats as free. All of them get 126 at +38.
    L_PrimLoop:
        Interrupts.Poll(c, m);
        c.V0 = 6u;
        if ((c.A3 != 0u))
        {
            mem.WriteU16(c.A2 + 50u, (ushort)(c.T3));
            goto L_PrimNext;
        }
        mem.WriteU16(c.A2 + 26u, (ushort)(c.T2));
        mem.WriteU16(c.A2 + 14u, (ushort)(c.T1));
        mem.WriteU8(c.A2 + 36u, (byte)(c.T0));
        mem.WriteU8(c.A2 + 12u, (byte)(c.T0));
        mem.WriteU8(c.A2 + 48u, (byte)(c.A1));
        mem.WriteU8(c.A2 + 24u, (byte)(c.A1));
        mem.WriteU8(c.A2 + 25u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 13u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 49u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 37u, (byte)(c.V1));
        mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
    L_PrimNext:
        c.V0 = 126u;
        mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        if ((c.A2 != 0u)) goto L_PrimLoop;
    // Starts the bobbing motion. The counter at +144 is set to 64 and the per-frame delta at +148
    // to -512, which the float step adds to the 32-bit value at +12.
    L_InitMotion:
        c.V0 = 0xFFFF8000u;
        mem.WriteU16(c.S1 + 4u, (ushort)(c.V0));
        c.V0 = 16384u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.S1 + 144u, (ushort)(c.V0));
        c.V0 = 0xFFFFFE00u;
        mem.WriteU32(c.S1 + 148u, c.V0);
        goto L_Update;

    // Adds the delta at +148 to +12 and decrements the counter at +144. Each time the counter
    // reaches 0, the delta is negated and the counter reset to 64. The value therefore moves
    // 64*512 = 32768 one way and then back.
    L_Float:
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = mem.ReadU16(c.S1 + 144u);
        c.A0 = mem.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144u, (ushort)(c.V1));
        c.V1 = c.V1 & 0xFFFFu;
        mem.WriteU32(c.S1 + 12u, c.V0);
        if ((c.V1 == 0u))
        {
            c.V0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort)(c.V1));
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 148u, c.V0);
        }
        c.RA = 2149188572u;
        MoveEntity_rbo0(c, m);
        // Re-marks this object's slot (index at +140) with 16 every frame, so that it stays
        // claimed while floating.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u) << 1;
        c.V1 = 16u;
        c.At = 2149187584u + c.V0;
        mem.WriteU16(c.At + 29852u, (ushort)(c.V1));
        goto L_Update;

    // Passes index S4 and 8192 to a function pointer read from a global.
    L_Collect:
        c.S0 = c.S4 & 0xFFFFu;
        c.A0 = c.S0;
        c.V0 = mem.ReadU32(2147745792u - 14264u);
        c.A1 = 8192u;
        c.RA = 2149188632u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.S0 < 22u) ? 1u : 0u;
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        if ((c.V0 != 0u)) goto L_CollectClear;
        c.V0 = (c.S0 < 20u) ? 1u : 0u;
        if ((c.V0 == 0u)) goto L_CollectClear;
        c.At = 2148073472u + c.S0;
        c.V0 = (uint)(mem.ReadU8(c.At + 31076u) ^ 0x2u);
        mem.WriteU8(c.At + 31076u, (byte)(c.V0));
    L_CollectClear:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets bit 0x10000 in the flags at +52. It then clears a 64x16 region at (0,256),
        // described by the rectangle built at SP+32.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        c.V0 = (uint)(c.V0 | c.V1);
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
        c.V0 = 64u;
        mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
        c.V0 = 16u;
        mem.WriteU16(c.SP + 32u, (ushort)0);
        mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
        c.RA = 2149188748u;
        SoTN_main.ClearImage(c, m);
        // Reshapes three primitives for the collected state. The first becomes type 6 with fixed
        // coordinates and 8 at +50. The other two become type 3 with all four corners at
        // (128,167).
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.V1 = 2148007936u + 28652u;
        c.A2 = c.V0 + c.V1;
    L_CollectPrim:
        Interrupts.Poll(c, m);
        c.V0 = 3u;
        if ((c.A3 != 0u)) goto L_CollectQuad;
        c.V0 = 6u;
        mem.WriteU8(c.A2 + 7u, (byte)(c.V0));
        c.V0 = 160u;
        mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
        c.V0 = 240u;
        mem.WriteU8(c.A2 + 24u, (byte)(c.V0));
        c.V0 = 417u;
        mem.WriteU16(c.A2 + 14u, (ushort)(c.V0));
        c.V0 = 510u;
        mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
        c.V0 = 8u;
        mem.WriteU16(c.A2 + 26u, (ushort)(c.T0));
        mem.WriteU16(c.A2 + 8u, (ushort)(c.T0));
        mem.WriteU8(c.A2 + 12u, (byte)0);
        mem.WriteU8(c.A2 + 13u, (byte)0);
        mem.WriteU8(c.A2 + 25u, (byte)(c.T0));
        goto L_CollectNext;
    // Zeroes the three colour bytes of each corner, then lights one channel with 128. Primitive 1
    // gets the third byte of each corner and primitive 2 the second.
    L_CollectQuad:
        mem.WriteU8(c.A2 + 7u, (byte)(c.V0));
        c.V0 = 1u;
        mem.WriteU16(c.A2 + 44u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 32u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 20u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 8u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46u, (ushort)(c.A1));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.A1));
        mem.WriteU16(c.A2 + 22u, (ushort)(c.A1));
        mem.WriteU16(c.A2 + 10u, (ushort)(c.A1));
        mem.WriteU8(c.A2 + 40u, (byte)0);
        mem.WriteU8(c.A2 + 28u, (byte)0);
        mem.WriteU8(c.A2 + 16u, (byte)0);
        mem.WriteU8(c.A2 + 4u, (byte)0);
        mem.WriteU8(c.A2 + 41u, (byte)0);
        mem.WriteU8(c.A2 + 29u, (byte)0);
        mem.WriteU8(c.A2 + 17u, (byte)0);
        mem.WriteU8(c.A2 + 5u, (byte)0);
        mem.WriteU8(c.A2 + 42u, (byte)0);
        mem.WriteU8(c.A2 + 30u, (byte)0);
        mem.WriteU8(c.A2 + 18u, (byte)0);
        mem.WriteU8(c.A2 + 6u, (byte)0);
        if ((c.A3 == c.V0)) goto L_CollectRight;
        mem.WriteU8(c.A2 + 41u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 29u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 17u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 5u, (byte)(c.A0));
        goto L_CollectTex;
    L_CollectRight:
        mem.WriteU8(c.A2 + 42u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 30u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 18u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 6u, (byte)(c.A0));
    // Both line primitives get 509 at +38 and 17 at +50 before moving to the next link.
    L_CollectTex:
        c.V0 = 509u;
        mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
        c.V0 = 17u;
    L_CollectNext:
        mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        if ((c.V0 != 0u)) goto L_CollectPrim;
        // After exactly three primitives, the step advances by one.
        c.V0 = mem.ReadU16(c.S1 + 44u) + 1u;
        goto L_SetStep;

    // Zeroes a 3072-byte buffer; A3 counts from 3071 down to -1. The halfword cursor at SP+40 is
    // reset before and after this.
    L_DrawName:
        c.S0 = 0u;
        c.S3 = 2148007936u - 4124u;
        c.V0 = c.S3;
        c.A0 = mem.ReadU32(2149056512u + 5924u);
        c.A3 = 3071u;
        mem.WriteU16(c.SP + 40u, (ushort)0);
    L_ClearName:
        Interrupts.Poll(c, m);
        mem.WriteU8(c.V0, (byte)(0));
        c.A3 = (uint)(c.A3 - 1u);
        c.V0 = (uint)(c.V0 + 1u);
        if ((int)c.A3 >= 0) goto L_ClearName;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        // Renders up to two zero-terminated strings into the buffer. The first pointer comes from
        // a global. On its terminator, S0 flips to 1 and the pointer is replaced by the first word
        // of table entry S4. The second terminator ends the loop.
        c.S2 = c.S4 << 4;
    L_NameChar:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        c.A1 = c.SP + 40u;
        if ((c.V0 != 0u)) goto L_BlitName;
        if ((c.S0 != 0u)) goto L_NameDone;
        c.S0 = 1u;
        c.V0 = mem.ReadU32(2147745792u - 14256u);
        c.V0 = c.S2 + c.V0;
        c.A0 = mem.ReadU32(c.V0);
        goto L_NameChar;
    // BlitChar gets the string pointer, the cursor address, the buffer and a row stride of 192. It
    // returns the next string pointer in V0.
    L_BlitName:
        c.A2 = c.S3;
        c.A3 = 192u;
        c.RA = 2149189172u;
        BlitChar_rbo0(c, m);
        c.A0 = c.V0;
        goto L_NameChar;
    // Uploads the buffer through LoadTPage with stack arguments 256, 384 and 16. The timer at +124
    // is cleared, the rendered width from the cursor is saved at +126, and the step advances.
    L_NameDone:
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149189224u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, (ushort)0);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 126u, (ushort)(c.V1));
        mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        goto L_Update;

    // Grows the first two primitives each frame. The first widens its +32/+44 pair by 3 on each
    // side and moves +22 up 4 and +46 down 2. The second does the same to +8/+20, with 2 and 4.
    // Shared edges are copied to +10 and +34.
    L_Expand:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.At = 2148007936u + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
    L_ExpandPrim:
        Interrupts.Poll(c, m);
        c.A0 = mem.ReadU16(c.A2 + 22u);
        c.A1 = mem.ReadU16(c.A2 + 46u);
        if ((c.A3 != 0u)) goto L_ExpandSecond;
        c.V0 = mem.ReadU16(c.A2 + 32u);
        c.V1 = mem.ReadU16(c.A2 + 44u);
        c.A0 = c.A0 - 4u;
        c.A1 = c.A1 + 2u;
        c.V0 = c.V0 - 3u;
        c.V1 = c.V1 + 3u;
        mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 44u, (ushort)(c.V1));
        goto L_ExpandEdges;
    L_ExpandSecond:
        c.V0 = mem.ReadU16(c.A2 + 8u);
        c.V1 = mem.ReadU16(c.A2 + 20u);
        c.A0 = c.A0 - 2u;
        c.A1 = c.A1 + 4u;
        c.V0 = c.V0 - 3u;
        c.V1 = c.V1 + 3u;
        mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 20u, (ushort)(c.V1));
    L_ExpandEdges:
        mem.WriteU16(c.A2 + 22u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 10u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46u, (ushort)(c.A1));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.A1));
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        if ((c.V0 != 0u)) goto L_ExpandPrim;
        goto L_StepTimer;

    // Timer t from +124 drives the spin. V1 = (t+1)*12 sets the half-width around 128, and A0 =
    // t*120 is divided by 7 below.
    L_Spin:
        c.A3 = 0u;
        c.A2 = 0x92490000u;
        c.A1 = mem.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 0x2493u;
        c.V0 = c.A1 + 1u;
        c.V1 = ((c.V0 << 1) + c.V0) << 2;
        c.A0 = ((c.A1 << 4) - c.A1) << 3;
        // The signed multiply by 0x92492493, followed by adding the dividend, shifting right by 2
        // and subtracting the sign bit, computes A0/7 rounded toward zero. For t=3: 360/7 = 51.
        product = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = 128u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.At = 2148007936u + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
        c.V0 = c.HI + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = c.V0 - (uint)((int)c.A0 >> 31);
    // For t=3 the first primitive gets +32=155, +44=101, +20=80 and +8=176. Its heights come from
    // two 8-entry halfword tables indexed by t*2, plus 167.
    L_SpinPrim:
        Interrupts.Poll(c, m);
        c.V0 = c.A0 + 104u;
        // Every primitive after the first, including the third, takes the second layout with
        // mirrored x and different height tables.
        if ((c.A3 != 0u)) goto L_SpinSecond;
        mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
        c.V0 = 152u - c.A0;
        mem.WriteU16(c.A2 + 20u, (ushort)(c.T1));
        mem.WriteU16(c.A2 + 8u, (ushort)(c.T0));
        mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
        c.At = 2149056512u + c.A1;
        c.V0 = mem.ReadU16(c.At + 5944u) + 167u;
        mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.A2 + 42u);
        c.At = 2149056512u + c.A1;
        c.V1 = mem.ReadU16(c.At + 5928u);
        c.V0 = c.V0 - 16u;
        c.V1 = c.V1 + 167u;
        mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
        goto L_SpinNext;
    L_SpinSecond:
        mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
        c.V0 = 152u - c.A0;
        mem.WriteU16(c.A2 + 20u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 44u, (ushort)(c.T1));
        mem.WriteU16(c.A2 + 32u, (ushort)(c.T0));
        c.At = 2149056512u + c.A1;
        c.V0 = mem.ReadU16(c.At + 5960u) + 167u;
        mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.A2 + 17u);
        c.At = 2149056512u + c.A1;
        c.V1 = mem.ReadU16(c.At + 5976u);
        c.V0 = c.V0 - 16u;
        c.V1 = c.V1 + 167u;
        mem.WriteU8(c.A2 + 17u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5u, (byte)(c.V0));
    L_SpinNext:
        mem.WriteU16(c.A2 + 46u, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.V1));
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        if ((c.V0 != 0u)) goto L_SpinPrim;
    // Shared 8-frame timer for expand and spin. At 8 the timer is cleared and the step advances,
    // so each of those steps lasts exactly 8 frames.
    L_StepTimer:
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFFu;
        if ((c.V0 != c.V1)) goto L_Update;
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, (ushort)0);
        c.V0 = c.V0 + 1u;
    L_SetStep:
        mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        goto L_Update;

    // Sets +50 of the first primitive to 0 and places its +8 at 128 minus the name width from
    // +126.
    L_Slide:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.V1 = 2148007936u + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        mem.WriteU16(c.A2 + 50u, (ushort)0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124u) + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124u);
        // Counts the timer at +124 up each frame. When it reaches 97, the object falls through to
        // destruction.
        c.V0 = (c.V0 < 97u) ? 1u : 0u;
        if ((c.V0 != 0u)) goto L_Update;
    L_Destroy:
        c.A0 = c.S1;
        c.RA = 2149189908u;
        DestroyEntity_rbo0(c, m);
        goto L_Return;

    // Fills a free primitive found by the update as a sparkle. Its corners sit 6 either side of
    // the object x at +2 and y at +6, each offset by an 8-entry table indexed by the low 3 bits of
    // +130.
    L_Sparkle:
        Interrupts.Poll(c, m);
        c.V0 = 26u;
        mem.WriteU16(c.A2 + 26u, (ushort)(c.V0));
        c.V0 = 433u;
        mem.WriteU16(c.A2 + 14u, (ushort)(c.V0));
        c.V0 = 16u;
        mem.WriteU8(c.A2 + 48u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 24u, (byte)(c.V0));
        c.V0 = 80u;
        mem.WriteU8(c.A2 + 25u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 13u, (byte)(c.V0));
        c.V0 = 96u;
        mem.WriteU8(c.A2 + 36u, (byte)0);
        mem.WriteU8(c.A2 + 12u, (byte)0);
        mem.WriteU8(c.A2 + 49u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 37u, (byte)(c.V0));
        c.V1 = mem.ReadU16(c.S1 + 130u);
        c.S0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = (c.V1 & 0x7u) << 1;
        c.At = 2149056512u + c.V1;
        c.V0 = c.S0 + mem.ReadU16(c.At + 5992u);
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        mem.WriteU16(c.A2 + 32u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 8u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 20u, (ushort)(c.V0));
        c.S0 = mem.ReadU16(c.S1 + 6u);
        c.At = 2149056512u + c.V1;
        c.V1 = mem.ReadU16(c.At + 6008u);
        c.V0 = 128u;
        mem.WriteU8(c.A2 + 40u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 28u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 16u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 4u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 41u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 29u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 17u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        mem.WriteU16(c.A2 + 22u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 10u, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46u, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.V1));
        mem.WriteU8(c.A2 + 18u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 6u, (byte)(c.V0));
        // +19 starts at 0 as the fade counter, and +50 becomes 55 so that the free search skips
        // this primitive until the fade returns it to 8.
        c.V0 = 127u;
        mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
        c.V0 = 55u;
        mem.WriteU8(c.A2 + 19u, (byte)0);
        mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
        goto L_SparkleAdvance;

    // Steps 0 and 1 skip sparkle spawning and only fade. Later steps first call a fixed routine
    // with the object and a global halfword.
    L_Update:
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if ((c.V0 == 0u)) goto L_FadeSparkles;
        c.A1 = mem.ReadU16(2147745792u - 13928u);
        c.A0 = c.S1;
        c.RA = 2149190192u;
        Dispatcher.Call(c, m, 2149185548u);
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = ((((c.V0 << 1) + c.V0) << 2) + c.V0) << 2;
        c.V0 = 2148007936u + 28652u;
        c.A2 = c.V1 + c.V0;
    // Advances three links, with A3 running from 2 down to -1, so that sparkles use the fourth
    // primitive onward.
    L_SkipPrims:
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 >= 0) goto L_SkipPrims;
        // A nonzero wait at +128 is decremented instead of spawning. Otherwise the search checks
        // up to four primitives for the free marker 8.
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.A3 = 0u;
        if ((c.V0 != 0u)) goto L_SparkleWait;
        c.V1 = 8u;
    L_FindFree:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A2 + 50u);
        c.A3 = c.A3 + 1u;
        if ((c.V0 == c.V1)) goto L_Sparkle;
        c.A2 = mem.ReadU32(c.A2);
        c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        if ((c.V0 != 0u)) goto L_FindFree;
    // Whether or not a free primitive was found, the wait is set to 4 and the sparkle counter at
    // +130 advances. A sparkle is therefore tried at most every fifth frame.
    L_SparkleAdvance:
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        mem.WriteU16(c.S1 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 130u, (ushort)(c.V0));
        goto L_FadeSparkles;
    L_SparkleWait:
        c.V0 = mem.ReadU16(c.S1 + 128u) - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)(c.V0));
    // Fade pass over the same primitives from the fourth one on, skipping any marked free with 8.
    L_FadeSparkles:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = ((((c.V0 << 1) + c.V0) << 2) + c.V0) << 2;
        c.V0 = 2148007936u + 28652u;
        c.A2 = c.V1 + c.V0;
    L_SkipFadePrims:
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 >= 0) goto L_SkipFadePrims;
        c.A3 = 8u;
        if ((c.A2 == 0u)) goto L_Return;
    L_FadePrim:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A2 + 50u);
        if ((c.V0 == c.A3)) goto L_FadeNext;
        // When the low 2 bits of the counter at +19 are nonzero, the primitive drifts by 1 on the
        // +22/+46 edges. Otherwise it shrinks: +46 moves by 2 and the +32/+44 pair closes by 1
        // each.
        c.V0 = (uint)(mem.ReadU8(c.A2 + 19u) & 0x3u);
        if ((c.V0 == 0u)) goto L_FadeShrink;
        c.V1 = mem.ReadU16(c.A2 + 22u);
        c.A0 = mem.ReadU16(c.A2 + 46u);
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
        c.V0 = c.A0 - 1u;
        mem.WriteU16(c.A2 + 10u, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 46u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.A0));
        goto L_FadeColor;
    L_FadeShrink:
        c.V0 = mem.ReadU16(c.A2 + 46u);
        c.V1 = mem.ReadU16(c.A2 + 32u);
        c.A0 = mem.ReadU16(c.A2 + 44u);
        c.V0 = c.V0 - 2u;
        mem.WriteU16(c.A2 + 46u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 34u, (ushort)(c.V0));
        c.V0 = c.V1 + 1u;
        mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
        c.V0 = c.A0 - 1u;
        mem.WriteU16(c.A2 + 8u, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 20u, (ushort)(c.A0));
    // Every colour byte drops by 6 and the counter at +19 rises. Once the counter reaches 17, +50
    // is set back to 8 and the primitive is free again. From 128 that leaves 128 - 6*17 = 26.
    L_FadeColor:
        c.V1 = mem.ReadU8(c.A2 + 40u);
        c.A0 = mem.ReadU8(c.A2 + 41u);
        c.V0 = mem.ReadU8(c.A2 + 19u);
        c.V1 = c.V1 - 6u;
        c.V0 = c.V0 + 1u;
        mem.WriteU8(c.A2 + 19u, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.A2 + 42u);
        c.A1 = mem.ReadU8(c.A2 + 19u);
        c.A0 = c.A0 - 6u;
        mem.WriteU8(c.A2 + 40u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 28u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 16u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 4u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 41u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 29u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 17u, (byte)(c.A0));
        mem.WriteU8(c.A2 + 5u, (byte)(c.A0));
        c.V0 = c.V0 - 6u;
        c.A1 = (c.A1 < 17u) ? 1u : 0u;
        mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 18u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 6u, (byte)(c.V0));
        if ((c.A1 == 0u))
        {
            mem.WriteU16(c.A2 + 50u, (ushort)(c.A3));
        }
    L_FadeNext:
        c.A2 = mem.ReadU32(c.A2);
        if ((c.A2 != 0u)) goto L_FadePrim;
    // Reloads RA and S0–S5 from the frame slots filled at entry and pops the 80 bytes.
    L_Return:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S5 = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP += 80u;
        return;

    // The text-box steps work on the record at S0. Initialisation sets bit 0x10000 and toggles bit
    // 0x8000000 in +52, and sets a lifetime of 96 at +48 when that field is 0.
    L_MsgInit:
        c.A0 = 2149056512u + 1076u;
        c.RA = 2149191052u;
        InitializeEntity_rbo0(c, m);
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        if ((c.A0 == 0u))
        {
            c.V0 = 96u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }
        // Requests primitives with A0=4 and A1=3. On -1 the step drops to 0 and initialisation is
        // retried next frame.
        c.A0 = 4u;
        c.V0 = mem.ReadU32(2147745792u - 14408u);
        c.A1 = 3u;
        c.RA = 2149191116u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if ((c.A0 == c.V0))
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44u, (ushort)0);
            goto L_MsgReturn;
        }
        // Stores the index at +100 and sets bit 0x800000, then marks every primitive in the chain
        // with 8 at +50.
        c.V0 = ((((c.A0 << 1) + c.A0) << 2) + c.A0) << 2;
        c.V1 = 2148007936u + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        if ((c.A1 == 0u)) goto L_MsgSize;
        c.V0 = 8u;
    L_MsgHide:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
        c.A1 = mem.ReadU32(c.A1);
        if ((c.A1 != 0u)) goto L_MsgHide;
    // Reads a width byte into +128 and a height byte into +130 from the pointer at +124, then
    // advances that pointer by 2 to the text.
    L_MsgSize:
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 124u);
        c.V1 = mem.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        mem.WriteU32(c.S0 + 124u, c.V0);
        mem.WriteU16(c.S0 + 130u, (ushort)(c.V1));
        goto L_MsgReturn;

    // Clears a 64-wide region at (0,384) whose height is the box height.
    L_MsgBox:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
        c.V0 = 64u;
        mem.WriteU16(c.SP + 32u, (ushort)0);
        mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
        c.RA = 2149191312u;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.V1 = 2148007936u + 28652u;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0u;
        if ((c.A1 == 0u)) goto L_MsgBoxDone;
        c.A0 = 128u;
    // The first primitive becomes type 6 centred on the object, at +2 minus width/2 and +6 minus
    // height/2, with its size in bytes +24/+25. It keeps 8 at +50.
    L_MsgBoxPrim:
        Interrupts.Poll(c, m);
        c.V0 = 3u;
        if ((c.A2 != 0u)) goto L_MsgBoxFrame;
        c.V0 = 6u;
        mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
        c.V0 = 16u;
        mem.WriteU16(c.A1 + 26u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.A1 + 8u, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 6u);
        mem.WriteU8(c.A1 + 12u, (byte)0);
        mem.WriteU8(c.A1 + 13u, (byte)(c.A0));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
        c.V0 = mem.ReadU8(c.S0 + 128u);
        mem.WriteU8(c.A1 + 24u, (byte)(c.V0));
        c.V1 = mem.ReadU8(c.S0 + 130u);
        c.V0 = 417u;
        mem.WriteU16(c.A1 + 14u, (ushort)(c.V0));
        c.V0 = 509u;
        mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
        c.V0 = 8u;
        mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
        mem.WriteU8(c.A1 + 25u, (byte)(c.V1));
        goto L_MsgBoxNext;
    // Later primitives become type 3 lines that span from the centre minus width/2 minus 4 to the
    // centre plus width/2 plus 4, with black corners.
    L_MsgBoxFrame:
        mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4u;
        mem.WriteU16(c.A1 + 32u, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 8u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        mem.WriteU8(c.A1 + 40u, (byte)0);
        mem.WriteU8(c.A1 + 28u, (byte)0);
        mem.WriteU8(c.A1 + 16u, (byte)0);
        mem.WriteU8(c.A1 + 4u, (byte)0);
        mem.WriteU8(c.A1 + 41u, (byte)0);
        mem.WriteU8(c.A1 + 29u, (byte)0);
        mem.WriteU8(c.A1 + 17u, (byte)0);
        mem.WriteU8(c.A1 + 5u, (byte)0);
        mem.WriteU8(c.A1 + 42u, (byte)0);
        mem.WriteU8(c.A1 + 30u, (byte)0);
        mem.WriteU8(c.A1 + 18u, (byte)0);
        mem.WriteU8(c.A1 + 6u, (byte)0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4u;
        mem.WriteU16(c.A1 + 44u, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 20u, (ushort)(c.V0));
        c.V0 = 1u;
        // Primitive 1 is the top line, at y = centre - height/2 - 4, lit in the third colour byte.
        // Every other line is the bottom line, at centre + height/2 + 4, lit in the second byte.
        if ((c.A2 == c.V0))
        {
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU8(c.A1 + 42u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4u;
        }
        else
        {
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 17u, (byte)(c.A0));
            mem.WriteU8(c.A1 + 5u, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4u;
        }
        mem.WriteU16(c.A1 + 46u, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 34u, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
        c.V0 = 508u;
        mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
        c.V0 = 17u;
        mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
    L_MsgBoxNext:
        c.A1 = mem.ReadU32(c.A1);
        c.A2 = c.A2 + 1u;
        if ((c.A1 != 0u)) goto L_MsgBoxPrim;
    // After the chain is set up, the step advances by one.
    L_MsgBoxDone:
        c.V0 = mem.ReadU16(c.S0 + 44u) + 1u;
        goto L_MsgSetStep;

    // Zeroes (width/2)*height bytes of the buffer. With a width of 64 and a height of 16, that is
    // 512 bytes. A product of 0 or less skips the clear.
    L_MsgText:
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.S2 = 2148007936u - 4124u;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        if ((int)c.V0 <= 0) goto L_MsgTextChars;
    L_MsgTextClear:
        Interrupts.Poll(c, m);
        mem.WriteU8(c.S1, (byte)(0));
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A2 = c.A2 + 1u;
        c.V0 = c.LO;
        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
        c.S1 = c.S1 + 1u;
        if ((c.V0 != 0u)) goto L_MsgTextClear;
        c.S1 = c.S2;
    L_MsgTextChars:
        c.S3 = 1u;
    L_MsgTextLoop:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        c.A1 = 0u;
        if ((c.V0 == 0u)) goto L_MsgTextDone;
        c.A1 = c.SP + 40u;
        if ((c.V0 != c.S3)) goto L_MsgTextBlit;
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A0 = c.A0 + 1u;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto L_MsgTextLoop;
    // Glyphs are blitted with a row stride of width/2, the same stride the clear used.
    L_MsgTextBlit:
        c.A3 = mem.ReadU16(c.S0 + 128u);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 2149191900u;
        BlitChar_rbo0(c, m);
        c.A0 = c.V0;
        goto L_MsgTextLoop;
    // Uploads the buffer through LoadTPage with x 384 and the box width and height, then advances
    // the step and resets +134.
    L_MsgTextDone:
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149191948u;
        SoTN_main.LoadTPage(c, m);
        goto L_MsgNextStep;

    // The counter at +134 drives growth: size = ((height+8)*counter)/8, rounded toward zero. For a
    // height of 16 and counter 4 this gives 12.
    L_MsgGrow:
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.At = 2148007936u + c.V0;
        c.A1 = mem.ReadU32(c.At + 28652u);
        c.A2 = 0u;
        if ((c.A1 == 0u)) goto L_MsgGrowCheck;
    L_MsgGrowPrim:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 8u;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        // Adding 7 to negative products before the arithmetic shift makes the division by 8 round
        // toward zero.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        // The first line's +46/+34 edge is placed at +10 plus size. Each later line's +22/+10 edge
        // is placed at +34 minus size. Both dim one colour byte by 16 per frame.
        if ((c.A2 != 0u)) goto L_MsgGrowSecond;
        c.V1 = mem.ReadU16(c.A1 + 10u);
        c.A0 = mem.ReadU8(c.A1 + 18u);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 16u;
        mem.WriteU16(c.A1 + 46u, (ushort)(c.V1));
        mem.WriteU16(c.A1 + 34u, (ushort)(c.V1));
        mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
        mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
        goto L_MsgGrowNext;
    L_MsgGrowSecond:
        c.V1 = mem.ReadU16(c.A1 + 34u);
        c.A0 = mem.ReadU8(c.A1 + 41u);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 16u;
        mem.WriteU16(c.A1 + 22u, (ushort)(c.V1));
        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
        mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
        mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
    L_MsgGrowNext:
        c.A1 = mem.ReadU32(c.A1);
        c.A2 = c.A2 + 1u;
        if ((c.A1 != 0u)) goto L_MsgGrowPrim;
    // After 8 frames of growth, the counter is cleared and the step advances.
    L_MsgGrowCheck:
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if ((c.V1 != c.V0)) goto L_MsgReturn;
    L_MsgNextStep:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 134u, (ushort)0);
        c.V0 = c.V0 + 1u;
    L_MsgSetStep:
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L_MsgReturn;

    // Clears the halfword at +50 of the first primitive, since 28702 is 28652 + 50. It then counts
    // +134 up, and once the count exceeds the lifetime at +48 the object is destroyed.
    L_MsgFade:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = ((((c.V1 << 1) + c.V1) << 2) + c.V1) << 2;
        c.At = 2148007936u + c.V0;
        mem.WriteU16(c.At + 28702u, (ushort)0);
        c.V0 = mem.ReadU16(c.S0 + 134u) + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if ((c.V0 != 0u))
        {
            c.A0 = c.S0;
            c.RA = 2149192304u;
            DestroyEntity_rbo0(c, m);
        }
    // Text-box exit: reloads RA and four saved registers from the frame and pops the 80 bytes.
    L_MsgReturn:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 80u;
    }
}
