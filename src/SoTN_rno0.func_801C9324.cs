/*
 * Drives several entity behaviours and a debug screen. func_801C9324 runs a step counter at +0x2C
 * through a jump table: it claims a slot, links three records into it, grows and jitters a width
 * at +0x90, spawns children, plays sounds, then shrinks a height at +0x92 and destroys itself,
 * writing the three records' coordinates each frame. func_801C97D4 is a smaller stepped entity
 * that grows +0x1C/+0x1A, accumulates distance moved at +0x94 and destroys itself past a limit
 * taken from +0x90. func_801C992C prints five values, syncs and flips environments; func_801C9A08
 * loops it to wait for a pad release and then a press. func_801C9A60 and RNO0_polarPlacePart
 * offset a copied base point by a radius along a mirrored angle.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Per-frame update for the entity at A0 (kept in S0), stepped by the u16 at +0x2C. Steps 0 to
    /// 4 jump through the five-word table at 0x801B5DBC. Any step of 5 or more skips the step code
    /// and only rewrites the linked records. Steps 0 to 3 run into the later steps in the same
    /// call. So a frame that advances the step also runs the next step's code.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9324(CpuContext c, IMemory m)
    {
        // Every read and write below goes through this cast, so m must be a PSMemory or the cast
        // throws.
        PSMemory a = (PSMemory)m;
        // Reserves a 0x30-byte frame. S0, S1 and RA are saved at +0x20, +0x24 and +0x28 and
        // restored at L_801C97C0.
        c.SP = c.SP - 0x30;
        a.WriteU32(c.SP + 0x20, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x28, c.RA);
        a.WriteU32(c.SP + 0x24, c.S1);
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        // Unsigned compare, so only steps 0 to 4 use the table; step 5 or more keeps V0 = step<<2
        // and reaches the tail at L_801C9684.
        c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            // Each entry is 4 bytes; step 2 reads 0x801B5DC4, which this switch expects to hold
            // 0x801C94E0.
            c.V0 = a.ReadU32(c.At + 0x5DBC);
            switch (c.V0)
            {
                case 0x801C9364:
                {
                    goto L_801C9364;
                }
                case 0x801C94A0:
                {
                    goto L_801C94A0;
                }
                case 0x801C94E0:
                {
                    goto L_801C94E0;
                }
                case 0x801C958C:
                {
                    goto L_801C958C;
                }
                case 0x801C9654:
                {
                    goto L_801C9654;
                }
                default:
                {
                    // A table word that matches none of the five labels is run as a call by
                    // address, and this update returns without the epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }

        // Step 0 starts here: initialise from the data at 0x80180B64, then ask for a slot.
        L_801C9364:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB64;
            c.RA = 0x801C9374;
            RNO0_InitializeEntity(c, m);
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            // Calls the function whose address is stored at 0x8003C7B8, passing 4 and 3.
            c.V0 = a.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x3;
            c.RA = 0x801C938C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // Keeps the low 16 bits of the result, sign-extended, so a return of 0xFFFF becomes
            // -1.
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 means no slot was handed out, and the entity destroys itself at once.
            if (c.A2 == c.V0)
            {
                c.V0 = c.A2 << 1;
                goto L_801C9670;
            }
            // Shifts and adds give A2*0x34 (2, 3, 12, 13, then 52 times). Slot 2 gives 104, so the
            // first record is 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.A2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2118;
            c.A3 = 0;
            c.T3 = 0x12;
            c.T2 = 0x216;
            c.T1 = 0x40;
            c.T0 = 0x5F;
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            // Keeps the slot number at +0x64 and the first record's address at +0x7C; the drawing
            // tail walks the records from +0x7C.
            a.WriteU32(c.S0 + 0x64, c.A2);
            a.WriteU32(c.S0 + 0x7C, c.A0);
            // Sets bit 0x800000 in the flags word at +0x34 and keeps the other bits.
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 0x34, c.V0);
            // Fills three records, following each one's first word to reach the next. A1 walks the
            // byte table at 0x80182118 and uses four bytes per record.
            while (true)
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.A0 + 0x1A, (ushort)c.T3);
                a.WriteU16(c.A0 + 0xE, (ushort)c.T2);
                c.V0 = a.ReadU8(c.A1);
                c.A1 = c.A1 + 0x1;
                // The first two table bytes are stored less 0x80, each written to two fields.
                c.V0 = c.V0 - 0x80;
                a.WriteU8(c.A0 + 0x24, (byte)c.V0);
                a.WriteU8(c.A0 + 0xC, (byte)c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.A1 = c.A1 + 0x1;
                a.WriteU8(c.A0 + 0x19, (byte)c.T1);
                a.WriteU8(c.A0 + 0xD, (byte)c.T1);
                a.WriteU8(c.A0 + 0x31, (byte)c.T0);
                a.WriteU8(c.A0 + 0x25, (byte)c.T0);
                c.V0 = c.V0 - 0x80;
                a.WriteU8(c.A0 + 0x30, (byte)c.V0);
                a.WriteU8(c.A0 + 0x18, (byte)c.V0);
                c.V0 = a.ReadU8(c.A1);
                // The third byte is copied into bytes +4..+6, and the whole word at +4 is then
                // copied to +0x1C. The fourth byte does the same through +0x10..+0x12 into +0x28.
                a.WriteU8(c.A0 + 0x6, (byte)c.V0);
                a.WriteU8(c.A0 + 0x5, (byte)c.V0);
                a.WriteU8(c.A0 + 0x4, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 0x4);
                c.A1 = c.A1 + 0x1;
                a.WriteU32(c.A0 + 0x1C, c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.A3 = c.A3 + 0x1;
                a.WriteU8(c.A0 + 0x12, (byte)c.V0);
                a.WriteU8(c.A0 + 0x11, (byte)c.V0);
                a.WriteU8(c.A0 + 0x10, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 0x10);
                a.WriteU32(c.A0 + 0x28, c.V0);
                c.V1 = a.ReadU16(c.S0 + 0x24);
                c.V0 = 0x37;
                a.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0);
                // +0x26 of each record gets the entity's +0x24 plus 2.
                c.V1 = c.V1 + 0x2;
                a.WriteU16(c.A0 + 0x26, (ushort)c.V1);
                // Steps to the next record before the count test, so the loop ends holding the
                // record after the third.
                c.A0 = a.ReadU32(c.A0);
                if (c.V0 == 0)
                {
                    break;
                }
                // Skips the spare fourth byte before the next record; the exit path at the next
                // line does the same.
                c.A1 = c.A1 + 0x1;
            }
            c.A1 = c.A1 + 0x1;
            // +0x86 becomes a 96-frame countdown; +0x90 (the width used at L_801C9684) starts at
            // 0.
            c.V0 = 0x60;
            a.WriteU16(c.S0 + 0x86, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x90, 0);
        // Step 1: grows the width by 16 each frame while it reads below 0x80. The reads 0, 16, ...
        // 112 store up to 128, and the ninth call clamps it at 0x80.
        L_801C94A0:
            c.V1 = a.ReadU16(c.S0 + 0x90);
            c.V1 = (uint)(short)c.V1;
            c.V0 = 0x10;
            // The half-height at +0x92 is held at 16 through steps 1 to 3; step 4 counts it down.
            a.WriteU16(c.S0 + 0x92, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = (uint)((int)c.V1 < 0x80 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.V0 = c.V0 + 0x10;
            }
            else
            {
                c.V0 = c.V0 + 0x10;
                a.WriteU16(c.S0 + 0x90, (ushort)c.V0);
                goto L_801C94E0;
            }
            // On reaching the cap, +0x3C is set to 1 and the step moves to 2 in the same frame.
            c.V0 = 0x80;
            a.WriteU16(c.S0 + 0x90, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x1;
            a.WriteU16(c.S0 + 0x3C, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        // Step 2 (also run by step 1): on every count at +0x86 that is a multiple of 4, a child
        // entity is made.
        L_801C94E0:
            c.V0 = a.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 & 0x3;
            if (c.V0 == 0)
            {
                c.A0 = 0x80080000;
                // The free-slot search covers 0x8007D858 up to 0x1780 bytes further on. A result
                // of 0 means no slot, and the child is skipped.
                c.A0 = c.A0 - 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801C9504;
                RNO0_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 0x30;
                }
                else
                {
                    c.A0 = 0x30;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801C951C;
                    // Builds a child of kind 0x30 from this entity. It copies +0x90 and +0x14 and
                    // sets the child's +0x24 one lower than the parent's.
                    RNO0_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S0 + 0x24);
                    c.V0 = c.V0 - 0x1;
                    a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x90);
                    a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x14);
                    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 & 0xF;
            // Sound 0x61E plays when the countdown is a multiple of 16.
            if (c.V0 == 0)
            {
                c.A0 = 0x61E;
                c.RA = 0x801C9560;
                RNO0_PlaySfxPositional(c, m);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x86);
            // Signed test: once the countdown reads below 16, sound 0x621 plays and the step moves
            // to 3.
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0x621;
                c.RA = 0x801C957C;
                RNO0_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        // Step 3 (and every step 0 to 2 that gets here) gets a random value; on odd values the
        // width at +0x90 moves by one.
        L_801C958C:
            c.RA = 0x801C9594;
            Random_rno0(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0)
            {
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x90);
                // Widths below 0x88 go up by one and all others go down by one. The width
                // therefore settles around 0x88 once it passes the cap of 0x80.
                c.V0 = (uint)((int)c.A0 < 0x88 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.A0;
                }
                else
                {
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x1;
                    goto L_801C95C8;
                }
                c.V0 = (uint)((int)c.A0 < 0x79 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 - 0x1;
                    goto L_801C95CC;
                }
                c.V0 = c.V1 - 0x1;
            L_801C95C8:
                a.WriteU16(c.S0 + 0x90, (ushort)c.V0);
            }
        // Sets byte +0x47 to 8 and byte +0x46 to width/2 + 16, and the u16 at +0x10 to -width/2 -
        // 16. Halving rounds toward zero through the sign-bit add: width 0x80 gives 0x50 and
        // 0xFFB0.
        L_801C95CC:
            c.V0 = a.ReadU16(c.S0 + 0x90);
            c.V1 = 0x8;
            a.WriteU8(c.S0 + 0x47, (byte)c.V1);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x90);
            c.V1 = c.V1 + 0x10;
            a.WriteU8(c.S0 + 0x46, (byte)c.V1);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            // Reads a u16 0x96 bytes before the entity. Unless it is 0x2E, the countdown is forced
            // to 1 and the decrement below takes it to 0 in this frame.
            c.V1 = a.ReadU16(c.S0 - 0x96);
            c.V0 = c.V0 - 0x10;
            a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = 0x2E;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                a.WriteU16(c.S0 + 0x86, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 - 0x1;
            a.WriteU16(c.S0 + 0x86, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // Only the low 16 bits count. When the countdown reaches 0, +0x3C is cleared and the
            // step advances.
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto L_801C9684;
            }
            c.A3 = 0;
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            a.WriteU16(c.S0 + 0x3C, 0);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801C9684;
        // Step 4: the half-height counts down from 16 and the records shrink each frame. The
        // entity is destroyed on the call that makes it 0, and that call skips the drawing.
        L_801C9654:
            c.V0 = a.ReadU16(c.S0 + 0x92);
            c.V0 = c.V0 - 0x1;
            a.WriteU16(c.S0 + 0x92, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto L_801C9684;
            }
            c.A3 = 0;
        L_801C9670:
            c.A0 = c.S0;
            c.RA = 0x801C9678;
            // Destroying the entity also skips the record updates, since the records may no longer
            // belong to it.
            DestroyEntity_rno0(c, m);
            goto L_801C97C0;
        }
        c.A3 = 0;
    // Writes the three records from the entity's position: x is the s16 at +2 and y is the s16 at
    // +6.
    L_801C9684:
        c.T1 = 0x216;
        c.T0 = 0x217;
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x2);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
        c.V0 = 0x80040000;
        // Bit 0 of the word at 0x8003C998 picks 0x216 or 0x217 for each record's +0xE, and so
        // changes every frame the bit changes.
        c.V0 = a.ReadU32(c.V0 - 0x3668);
        c.A0 = a.ReadU32(c.S0 + 0x7C);
        c.A1 = c.V0 & 0x1;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x92);
            // Each record spans y - h to y + h, where h is the half-height at +0x92; y=100 and
            // h=16 give 84 and 116.
            c.V0 = c.V1 - c.V0;
            a.WriteU16(c.A0 + 0x16, (ushort)c.V0);
            a.WriteU16(c.A0 + 0xA, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x92);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
            if (c.A1 == 0)
            {
                a.WriteU16(c.A0 + 0x22, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                a.WriteU16(c.A0 + 0xE, (ushort)c.T1);
                goto L_801C96DC;
            }
            a.WriteU16(c.A0 + 0xE, (ushort)c.T0);
        L_801C96DC:
            c.A0 = a.ReadU32(c.A0);
            c.A3 = c.A3 + 0x1;
            c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0);
        } while (c.V0 != 0);
        // The u16 at +0x14 sets the direction: nonzero lays the records out rightward from x-16,
        // zero leftward from x+16.
        c.V0 = a.ReadU16(c.S0 + 0x14);
        c.A0 = a.ReadU32(c.S0 + 0x7C);
        if (c.V0 == 0)
        {
            c.V1 = c.A2;
        }
        else
        {
            c.V1 = c.A2;
            c.V1 = c.V1 - 0x10;
            goto L_801C970C;
        }
        c.V1 = c.V1 + 0x10;
    // The first record spans base to base±32. The second runs from that edge by the width at
    // +0x90, and the third adds 32 more. With x=100, nonzero +0x14 and width 0x80, the edges are
    // 84, 116, 244, 276.
    L_801C970C:
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x14);
        if (c.V0 != 0)
        {
            c.V1 = c.V1 + 0x20;
        }
        else
        {
            c.V1 = c.V1 - 0x20;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x8, (ushort)c.V0);
        // Each record's far edge (+0x20/+0x8) is also the next record's near edge (+0x2C/+0x14),
        // so the three join with no gap.
        c.A0 = a.ReadU32(c.A0);
        a.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x90);
            c.V1 = c.V1 + c.V0;
        }
        else
        {
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x90);
            c.V1 = c.V1 - c.V0;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x8, (ushort)c.V0);
        c.A0 = a.ReadU32(c.A0);
        a.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x14);
        if (c.V0 != 0)
        {
            c.V1 = c.V1 + 0x20;
        }
        else
        {
            c.V1 = c.V1 - 0x20;
        }
        c.V0 = c.V1;
        a.WriteU16(c.A0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x8, (ushort)c.V0);
    L_801C97C0:
        c.RA = a.ReadU32(c.SP + 0x28);
        c.S1 = a.ReadU32(c.SP + 0x24);
        c.S0 = a.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x30;
        return;
    }

    /// <summary>
    /// Update for a second entity, stepped by the u16 at +0x2C. Step 0 sets it up and runs step 1
    /// in the same call. Step 1 grows +0x1C/+0x1A by 0x40 a frame until they reach 0x100. Step 2
    /// moves it until its total travel passes a limit, then destroys it. Any other step does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C97D4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            // Step 1 skips the setup and goes straight to the movement call.
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // The step is unsigned, so the only value below 2 other than 1 is 0, which runs
                // the setup.
                if (c.V1 != 0)
                {
                    goto L_801C991C;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L_801C991C;
                }
                goto L_801C98C8;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB64;
            c.RA = 0x801C9830;
            RNO0_InitializeEntity(c, m);
            // Setup sets +0x56 to 0x24, +0x1C and +0x1A to 0x10, ORs 3 into byte +0x19 and clears
            // +0x3C.
            c.V0 = 0x24;
            a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 0x10;
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x19);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            a.WriteU16(c.S0 + 0x3C, 0);
            c.V0 = c.V0 | 0x3;
            if (c.V1 == 0)
            {
                a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.S0 + 0x19, (byte)c.V0);
                // The word at +0x8 is set from +0x14: 0x80000 when nonzero, 0xFFF80000 (its
                // negative) when zero.
                c.V0 = 0x80000;
                goto L_801C9868;
            }
            c.V0 = 0xFFF80000;
        L_801C9868:
            a.WriteU32(c.S0 + 0x8, c.V0);
        }
        c.RA = 0x801C9874;
        // func_801BAAF0 is called once every frame in steps 1 and 2, after any setup.
        func_801BAAF0(c, m);
        c.V1 = a.ReadU32(c.S0 + 0x8);
        c.A0 = a.ReadU32(c.S0 + 0x94);
        c.V0 = a.ReadU16(c.S0 + 0x1C);
        // The magnitude of +0x8 is added to the running total at +0x94, so travel in either
        // direction counts alike.
        if ((int)c.V1 < 0)
        {
            c.V1 = 0 - c.V1;
        }
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + 0x40;
        a.WriteU32(c.S0 + 0x94, c.V1);
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Signed 16-bit test on the grown value. From 0x10 it goes 0x50, 0x90, 0xD0, 0x110, and
        // the fourth call moves the step to 2.
        c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
        a.WriteU16(c.S0 + 0x1C, (ushort)c.V1);
        if (c.V0 != 0)
        {
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V1);
            goto L_801C991C;
        }
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V1);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 0x1;
        a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto L_801C991C;
    // Step 2: the limit is (s16 at +0x90 + 0x20) << 16, compared with the total at +0x94 after
    // this frame's movement is added.
    L_801C98C8:
        c.RA = 0x801C98D0;
        func_801BAAF0(c, m);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x90);
        c.V0 = c.V0 + 0x20;
        c.A0 = c.V0 << 16;
        c.V0 = a.ReadU32(c.S0 + 0x8);
        c.V1 = a.ReadU32(c.S0 + 0x94);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 + c.V1;
        c.A0 = c.A0 - c.V0;
        // If the total passes the limit the entity is destroyed; the total is stored either way.
        // With +0x90 = 0x80 and 0x80000 a frame, the limit is 0xA00000, about 20 frames of travel
        // in all.
        if ((int)c.A0 >= 0)
        {
            a.WriteU32(c.S0 + 0x94, c.V0);
        }
        else
        {
            a.WriteU32(c.S0 + 0x94, c.V0);
            c.A0 = c.S0;
            c.RA = 0x801C990C;
            DestroyEntity_rno0(c, m);
            goto L_801C991C;
        }
        c.A0 = (uint)((int)c.A0 >> 16);
    L_801C991C:
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Renders one debug frame. It follows the buffer pointer at 0x8006C37C to the word it points
    /// at, prints five words from 0x801D4AC8 onward, waits for drawing and vertical sync, then
    /// applies the new buffer's environments and flushes the text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C992C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000;
        // The first value is read before the swap, but all five printed values come from
        // 0x801D4AC8.. in steps of 4, and their format strings from 0x801B5DD0.. in steps of 8.
        c.V0 = a.ReadU32(c.V0 - 0x3C84);
        c.A1 = 0x801D0000;
        c.A1 = a.ReadU32(c.A1 + 0x4AC8);
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = a.ReadU32(c.V0);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5DD0;
        c.At = 0x80070000;
        // The pointer is replaced by the word it points at, so PutDrawEnv and PutDispEnv below use
        // the newly selected buffer, at its +4 and +0x60.
        a.WriteU32(c.At - 0x3C84, c.V0);
        c.RA = 0x801C9960;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801D0000;
        c.A1 = a.ReadU32(c.A1 + 0x4ACC);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5DD8;
        c.RA = 0x801C9978;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801D0000;
        c.A1 = a.ReadU32(c.A1 + 0x4AD0);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5DE0;
        c.RA = 0x801C9990;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801D0000;
        c.A1 = a.ReadU32(c.A1 + 0x4AD4);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5DE8;
        c.RA = 0x801C99A8;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801D0000;
        c.A1 = a.ReadU32(c.A1 + 0x4AD8);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x5DF0;
        c.RA = 0x801C99C0;
        SoTN_main.FntPrint(c, m);
        c.A0 = 0;
        c.RA = 0x801C99C8;
        // DrawSync(0) then VSync(0) run before the environments change, so each call takes at
        // least one vertical blank.
        SoTN_main.DrawSync(c, m);
        c.A0 = 0;
        c.RA = 0x801C99D0;
        SoTN_main.VSync(c, m);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C84);
        c.A0 = c.A0 + 0x4;
        c.RA = 0x801C99E0;
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C84);
        c.A0 = c.A0 + 0x60;
        c.RA = 0x801C99F0;
        SoTN_main.PutDispEnv(c, m);
        c.A0 = 0xFFFFFFFF;
        c.RA = 0x801C99F8;
        SoTN_main.FntFlush(c, m);
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Waits for PadRead(0) to read zero, then for it to read nonzero, calling func_801C992C once
    /// per pass. A button already held must be released before a new press ends the wait, and the
    /// screen keeps updating meanwhile.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9A08(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x801C9A18;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0)
            {
                break;
            }
            c.RA = 0x801C9A28;
            Dispatcher.Call(c, m, 0x801C992C);
        }
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x801C9A38;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0)
            {
                break;
            }
            c.RA = 0x801C9A48;
            Dispatcher.Call(c, m, 0x801C992C);
        }
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Sets the two words at A3 to the two words at A0, offset by radius A1 along angle A2. The
    /// first word loses (r*rsin(angle))&lt;&lt;4 and the second gains (r*rcos(angle))&lt;&lt;4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9A60(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 0x20;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.T0 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A3;
        a.WriteU32(c.SP + 0x1C, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        // When the u16 at +0x14 of the entity whose pointer is at 0x8006C3B8 is nonzero, the angle
        // is negated, mirroring the offset.
        c.V0 = a.ReadU16(c.V0 + 0x14);
        if (c.V0 == 0)
        {
            c.S0 = c.A2;
        }
        else
        {
            c.S0 = c.A2;
            c.S0 = 0 - c.A2;
        }
        c.V0 = a.ReadU32(c.T0);
        c.V1 = a.ReadU32(c.T0 + 0x4);
        a.WriteU32(c.S1, c.V0);
        a.WriteU32(c.S1 + 0x4, c.V1);
        // The angle is cut to a signed 16-bit value before rsin and rcos.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801C9ABC;
        SoTN_main.rsin(c, m);
        // Only the low 32 bits of the product (LO) are used. If rsin returns 4096, radius 3 gives
        // 12288<<4 = 196608, which is 3<<16.
        long a1 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)a1;
        c.HI = (uint)(a1 >> 32);
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 0x801C9ADC;
        SoTN_main.rcos(c, m);
        long a2 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)a2;
        c.HI = (uint)(a2 >> 32);
        c.V1 = a.ReadU32(c.S1 + 0x4);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S1 + 0x4, c.V0);
        c.RA = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }

    /// <summary>
    /// Places the part at A0 the same way as func_801C9A60, but takes the angle from +0x9C, the
    /// radius from the s16 at +0x9E and the base point from the two words at the pointer in +0xA0.
    /// The result is written over the part's own first two words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_polarPlacePart(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.SP = c.SP - 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = a.ReadU16(c.V0 + 0x14);
        c.S0 = a.ReadU16(c.S1 + 0x9C);
        // Uses the same mirroring test as func_801C9A60: nonzero +0x14 on the entity at 0x8006C3B8
        // negates the angle.
        if (c.V0 != 0)
        {
            c.S0 = 0 - c.S0;
        }
        c.V1 = a.ReadU32(c.S1 + 0xA0);
        c.S0 = c.S0 << 16;
        c.V0 = a.ReadU32(c.V1);
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU32(c.V1 + 0x4);
        c.A0 = c.S0;
        a.WriteU32(c.S1 + 0x4, c.V0);
        c.RA = 0x801C9B64;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x9E);
        long b = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 0x801C9B8C;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x9E);
        long b2 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)b2;
        c.HI = (uint)(b2 >> 32);
        // Byte +0xA8 is read before bit 0 is set at the end. A part that starts with it zero skips
        // the print the first time, and every later call prints the s16 at +0x56 with the format
        // at 0x801B5DF8.
        c.A0 = a.ReadU8(c.S1 + 0xA8);
        c.V1 = a.ReadU32(c.S1 + 0x4);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0)
        {
            a.WriteU32(c.S1 + 0x4, c.V0);
        }
        else
        {
            a.WriteU32(c.S1 + 0x4, c.V0);
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 + 0x5DF8;
            c.RA = 0x801C9BC8;
            SoTN_main.FntPrint(c, m);
        }
        c.V0 = a.ReadU8(c.S1 + 0xA8);
        c.V0 = c.V0 | 0x1;
        a.WriteU8(c.S1 + 0xA8, (byte)c.V0);
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }
}
