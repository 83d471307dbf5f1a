/*
 * Drives one entity through two stored steps and draws it as a lit, six-faced 3D block. Step 0
 * initializes the entity, gets a primitive index from a call through a global function pointer,
 * and points the entity at a chain of 52-byte primitive records. It then fills the fixed fields of
 * those records. Step 1 spins and moves the entity, probes a routine at its position, and on a
 * reported hit bounces, spawns children and may destroy itself; a surviving entity then sets up
 * the geometry pipeline and transforms six faces into the chained records. The halfword at entity
 * +48 selects between two variants throughout: speeds, colors, depth and what gets spawned all
 * depend on whether it is zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_no1;

namespace Recompiled;

public static partial class SoTN_no1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BFB40(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // S1 holds the entity pointer for the whole body. Callee-saved registers and RA are
        // spilled into a 256-byte frame and restored only at L_801BFE64, so every path leaves
        // through that label.
        c.SP = c.SP - 256u;
        mem.WriteU32(c.SP + 228u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 252u, c.RA);
        mem.WriteU32(c.SP + 248u, c.S6);
        mem.WriteU32(c.SP + 244u, c.S5);
        mem.WriteU32(c.SP + 240u, c.S4);
        mem.WriteU32(c.SP + 236u, c.S3);
        mem.WriteU32(c.SP + 232u, c.S2);
        mem.WriteU32(c.SP + 224u, c.S0);
        // The step halfword at +44 picks the branch: 0 runs setup, 1 runs the per-frame update,
        // and any other value restores and returns.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L_801BFE64;
            }
            goto L_801BFBDC;
        }
        // Setup initializes the entity from a fixed address, then calls a routine through a global
        // pointer with 4 and 6.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2384u;
        c.RA = 2149317528u;
        InitializeEntity_no1(c, m);
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 6u;
        c.RA = 2149317552u;
        Dispatcher.Call(c, m, c.V0);
        // The shift pair sign-extends the returned halfword. A result of -1 means no index was
        // obtained, and the entity is destroyed at once.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L_801BFCB4;
        }
        // These shifts and adds form index*52: 2a+a = 3a, <<2 = 12a, +a = 13a, <<2 = 52a. For
        // example, index 3 gives byte offset 156 from the array base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        // The index is kept at +100 and the record pointer at +124, which the render tail reads
        // back. Bit 0x800000 is ORed into the flags word at +52.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S1 + 100u, c.A0);
        mem.WriteU32(c.S1 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0u)
        {
            mem.WriteU32(c.S1 + 52u, c.V0);
            goto L_801BFE64;
        }
        mem.WriteU32(c.S1 + 52u, c.V0);
        // These values are written into every record in the chain: 14 to the halfword at +26, 233
        // and 247 to bytes +12/+36 and +24/+48, 49 to +13/+25, and 128 to +4..+6.
        c.T2 = 14u;
        c.T1 = 233u;
        c.T0 = 247u;
        c.A3 = 49u;
        c.A2 = 128u;
        mem.WriteU8(c.S0 + 12u, (byte)c.T1);
    // Walks the chain through the link word at +0 until it reads zero, filling each record the
    // same way. Byte +12 of the next record is written before jumping back.
    L_801BFADC:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.S0 + 12u);
        mem.WriteU8(c.S0 + 24u, (byte)c.T0);
        c.V1 = mem.ReadU8(c.S0 + 24u);
        mem.WriteU8(c.S0 + 5u, (byte)c.A2);
        mem.WriteU8(c.S0 + 6u, (byte)c.A2);
        mem.WriteU8(c.S0 + 4u, (byte)c.A2);
        // The word at +4 is read after its low three bytes are set. Its copies into +16, +28 and
        // +40 therefore carry the same gray plus whatever byte +7 already held.
        c.A0 = mem.ReadU32(c.S0 + 4u);
        c.A1 = mem.ReadU32(c.S0 + 4u);
        mem.WriteU8(c.S0 + 13u, (byte)c.A3);
        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 13u);
        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
        c.V1 = mem.ReadU32(c.S0 + 4u);
        mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
        mem.WriteU16(c.S0 + 14u, 0);
        mem.WriteU8(c.S0 + 25u, (byte)c.A3);
        mem.WriteU32(c.S0 + 28u, c.A0);
        mem.WriteU32(c.S0 + 40u, c.A1);
        // The second-row byte is the first-row byte plus 14 (49 + 14 = 63), stored at +37 and +49.
        c.V0 = c.V0 + 14u;
        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
        mem.WriteU32(c.S0 + 16u, c.V1);
        // Halfword +38 gets 192 when entity +48 is nonzero, otherwise 160. Halfword +50 starts at
        // 2 and is overwritten per face by the render tail.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u)
        {
            c.V0 = 192u;
        }
        else
        {
            c.V0 = 192u;
            c.V0 = 160u;
        }
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        // Setup ends when the link reads zero and returns without drawing on this call.
        c.S0 = mem.ReadU32(c.S0 + 0u);
        if (c.S0 == 0u)
        {
            goto L_801BFE64;
        }
        mem.WriteU8(c.S0 + 12u, (byte)c.T1);
        goto L_801BFADC;
    L_801BFBDC:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            if (c.V0 != c.V1)
            {
                goto L_801BFBF8;
            }
        }
        else
        {
            c.V0 = 4096u;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            mem.WriteU32(c.S1 + 12u, 0u);
            c.V0 = c.V0 + 1u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L_801BFBF8;
            }
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // For the nonzero variant, a routine at a fixed address is called twice. The first
            // result gives +8 = -(r & 7) << 13, from 0 down to -57344. The second gives +12 =
            // -147456 - ((r & 3) << 14), from -147456 down to -196608.
            c.RA = 2149317868u;
            Dispatcher.Call(c, m, 2149325296u);
            c.V0 = c.V0 & 7u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 13;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149317888u;
            Dispatcher.Call(c, m, 2149325296u);
            c.V1 = 4294770688u;
            c.V1 = c.V1 | 49152u;
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 << 14;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V1);
            goto L_801BFBF8;
        }
        // Rotation halfwords +128/+130/+132 advance each frame. +128 gains 64 in both variants.
        // The zero variant takes 16 from +130 and +132; the other adds 128 to +130 and takes 32
        // from +132.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V1 = c.V1 - 16u;
            mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
            c.V0 = c.V0 - 16u;
        }
        else
        {
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 = mem.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V1 = c.V1 - 32u;
            mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
            c.V0 = c.V0 + 128u;
        }
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.RA = 2149318008u;
        MoveEntity_no1(c, m);
        // +12 grows by 8192 every frame. For the zero variant, +8 also loses 1024 per frame, but
        // only while it is above -98304.
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 8192u;
        if (c.V1 != 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 4294836224u;
            c.V1 = mem.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 | 32768u;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 1024u;
            }
            else
            {
                c.V0 = c.V1 - 1024u;
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
        }
        // The probe point is X at +2 and Y at +6 plus 8 (zero variant) or 4, both sign-extended.
        // It is passed with an output buffer at SP+48 to a routine reached through a global
        // pointer.
        c.A1 = mem.ReadU16(c.S1 + 6u);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.A0 = mem.ReadU16(c.S1 + 2u);
        if (c.V0 == 0u)
        {
            c.A1 = c.A1 + 8u;
        }
        else
        {
            c.A1 = c.A1 + 4u;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 48u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149318128u;
        Dispatcher.Call(c, m, c.V0);
        // Bit 0 of the buffer's first word reports a hit. The halfword at buffer offset 24 (SP+72)
        // is the Y correction.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u)
        {
            c.V0 = 4294901760u;
        }
        else
        {
            c.V0 = 4294901760u;
            c.V1 = mem.ReadU32(c.S1 + 8u);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                // This is the zero variant while +8 is above -65536. A hit clears +12 and all
                // three rotation halfwords, and shifts Y only when the low 3 bits of a global word
                // are zero; nothing is spawned.
                c.V0 = mem.ReadU32(c.SP + 48u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L_801BFBF8;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    c.V1 = mem.ReadU16(c.SP + 72u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                }
                mem.WriteU32(c.S1 + 12u, 0u);
                mem.WriteU16(c.S1 + 128u, 0);
                mem.WriteU16(c.S1 + 130u, 0);
                mem.WriteU16(c.S1 + 132u, 0);
                goto L_801BFBF8;
            }
        }
        // The bounce path covers the nonzero variant, or the zero variant with +8 at or below
        // -65536. On a hit it calls through a global pointer with 1607, shifts Y by the
        // correction, then negates and halves +12.
        c.V0 = mem.ReadU32(c.SP + 48u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            goto L_801BFBF8;
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1607u;
        c.RA = 2149318288u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.A0 = mem.ReadU16(c.SP + 72u);
        c.V1 = mem.ReadU32(c.S1 + 12u);
        c.V0 = c.V0 + c.A0;
        c.V1 = 0u - c.V1;
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        // Adding the sign bit before the arithmetic shift halves toward zero. For example, +12 =
        // 40000 becomes -40000, then -20000; +12 = 3 becomes -3, then -2, then >>1 gives -1.
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = (uint)((int)c.V1 >> 1);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S1 + 12u, c.V1);
            // The nonzero variant keeps bouncing while the new +12 is below -16383. Otherwise it
            // spawns one kind-6 child with +48 = 16 and destroys itself, even if allocation
            // returned zero.
            c.V0 = ((int)c.V1 < -16383) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L_801BFBF8;
            }
            // A zero result from AllocEntity_no1 skips the create call and the child's +48 write,
            // but the surrounding path continues.
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25304u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 4136u;
            c.RA = 2149318372u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 6u;
            }
            else
            {
                c.A0 = 6u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149318396u;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 16u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            goto L_801BFCB4;
        }
        // In the zero variant, a hit spawns four kind-47 children, each with its loop index 0..3
        // stored at +48.
        c.S2 = 0u;
    L_801BFDF8:
        Interrupts.Poll(c, m);
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25304u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 4136u;
        c.RA = 2149318436u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 47u;
        }
        else
        {
            c.A0 = 47u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149318460u;
            CreateEntityFromEntity_no1(c, m);
            mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
        }
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto L_801BFE0C;
        }
        c.V0 = 4294836224u;
        goto L_801BFDF8;
    // If the halved +12 is above -81920, the entity keeps bouncing and renders. Otherwise it calls
    // with 1604, spawns three kind-49 children with +48 = 1, 2, 3, and is destroyed. For example,
    // +12 = 180000 before the hit gives -90000 and shatters, while 120000 gives -60000 and keeps
    // bouncing.
    L_801BFE0C:
        c.V0 = 4294836224u;
        c.V1 = mem.ReadU32(c.S1 + 12u);
        c.V0 = c.V0 | 49152u;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = 1604u;
            goto L_801BFBF8;
        }
        c.A0 = 1604u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.S2 = 0u;
        c.RA = 2149318520u;
        Dispatcher.Call(c, m, c.V0);
    L_801BFE54:
        Interrupts.Poll(c, m);
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25304u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 4136u;
        c.RA = 2149318544u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 49u;
        }
        else
        {
            c.A0 = 49u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149318568u;
            CreateEntityFromEntity_no1(c, m);
            c.V0 = c.S2 + 1u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L_801BFE54;
        }
    // This destroy path is shared by the -1 index from setup and by every spawning end of the
    // bounce logic.
    L_801BFCB4:
        c.A0 = c.S1;
        c.RA = 2149318600u;
        DestroyEntity_no1(c, m);
        goto L_801BFE64;
    L_801BFBF8:
        c.S0 = mem.ReadU32(c.S1 + 124u);
        c.A0 = 1024u;
        c.RA = 2149318620u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.A0 = c.SP + 88u;
        mem.WriteU16(c.SP + 88u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.S2 = c.SP + 112u;
        mem.WriteU16(c.SP + 90u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 132u);
        c.A1 = c.S2;
        mem.WriteU16(c.SP + 92u, (ushort)c.V0);
        c.RA = 2149318660u;
        SoTN_main.RotMatrix(c, m);
        // The translation is (0, 0, 1032) for the zero variant and (0, 0, 2048) otherwise. Both
        // matrices are made current before any face is transformed.
        c.V0 = 1032u;
        mem.WriteU32(c.SP + 96u, 0u);
        mem.WriteU32(c.SP + 100u, 0u);
        mem.WriteU32(c.SP + 104u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u)
        {
            c.A0 = c.S2;
        }
        else
        {
            c.A0 = c.S2;
            c.V0 = 2048u;
            mem.WriteU32(c.SP + 104u, c.V0);
        }
        c.A1 = c.SP + 96u;
        c.RA = 2149318708u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149318716u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149318724u;
        SoTN_main.SetTransMatrix(c, m);
        // The base color at SP+192 is gray 160 (zero variant) or 144. Its fourth byte is copied
        // from byte +7 of the first record and used as the color input to NormalColorCol.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u)
        {
            c.V0 = 144u;
        }
        else
        {
            c.V0 = 144u;
            c.V0 = 160u;
        }
        mem.WriteU8(c.SP + 192u, (byte)c.V0);
        mem.WriteU8(c.SP + 193u, (byte)c.V0);
        mem.WriteU8(c.SP + 194u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 7u);
        mem.WriteU8(c.SP + 195u, (byte)c.V0);
        c.A0 = c.SP + 88u;
        c.S0 = c.SP + 160u;
        c.A1 = c.S0;
        c.RA = 2149318784u;
        SoTN_main.RotMatrix(c, m);
        // The same rotation is rebuilt at SP+160 as the light matrix, so lighting turns with the
        // object. Back color is 64 per channel, far color 96, and the color matrix comes from a
        // fixed address.
        c.A0 = 64u;
        c.A1 = 64u;
        c.A2 = 64u;
        c.RA = 2149318800u;
        SoTN_main.SetBackColor(c, m);
        c.A0 = c.S0;
        c.RA = 2149318808u;
        SoTN_main.SetLightMatrix(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6432u;
        c.RA = 2149318824u;
        SoTN_main.SetColorMatrix(c, m);
        c.A0 = 96u;
        c.A1 = 96u;
        c.A2 = 96u;
        c.RA = 2149318840u;
        SoTN_main.SetFarColor(c, m);
        // The screen offset is the entity's sign-extended X and Y, so the block is drawn around
        // the entity's position.
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.RA = 2149318856u;
        SoTN_main.SetGeomOffset(c, m);
        // The face table starts at base +6104 for the zero variant and +6008 otherwise; the normal
        // table is at +6336. Each face uses four consecutive words read through S5 and S1 = S5+12,
        // and four normals through S6 and S3 = S6+12.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.S5 = 2149056512u;
        c.S5 = c.S5 + 6008u;
        if (c.V0 != 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.S5 = 2149056512u;
            c.S5 = c.S5 + 6104u;
        }
        c.S6 = 2149056512u;
        c.S6 = c.S6 + 6336u;
        c.S0 = mem.ReadU32(c.S1 + 124u);
        c.S4 = c.SP + 192u;
        c.S3 = c.S6 + 12u;
        c.S1 = c.S5 + 12u;
    L_801BFF84:
        Interrupts.Poll(c, m);
        // The stack words at SP+16..40 carry the arguments beyond the first four. They are the
        // current record's four position fields (+8, +20, +32, +44) and three scratch words at
        // SP+208..216.
        c.V0 = c.S0 + 8u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.S0 + 20u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.S0 + 32u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.S0 + 44u;
        mem.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 208u;
        mem.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 212u;
        mem.WriteU32(c.SP + 36u, c.V0);
        c.V0 = c.SP + 216u;
        mem.WriteU32(c.SP + 40u, c.V0);
        c.A0 = mem.ReadU32(c.S5 + 0u);
        c.A1 = mem.ReadU32(c.S1 + 4294967288u);
        c.A2 = mem.ReadU32(c.S1 + 4294967292u);
        c.A3 = mem.ReadU32(c.S1 + 0u);
        c.RA = 2149318988u;
        SoTN_main.RotAverageNclip4(c, m);
        // A positive result marks the face visible: +50 = 6, and four NormalColorCol calls light
        // its corners into +4, +16, +28 and +40. Otherwise +50 = 8 and the corner colors are left
        // as they were.
        if ((int)c.V0 > 0)
        {
            c.A1 = c.S4;
        }
        else
        {
            c.A1 = c.S4;
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            goto L_801BFEF4;
        }
        c.V0 = 6u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.A0 = mem.ReadU32(c.S6 + 0u);
        c.A2 = c.S0 + 4u;
        c.RA = 2149319028u;
        SoTN_main.NormalColorCol(c, m);
        c.A1 = c.S4;
        c.A0 = mem.ReadU32(c.S3 + 4294967288u);
        c.A2 = c.S0 + 16u;
        c.RA = 2149319044u;
        SoTN_main.NormalColorCol(c, m);
        c.A1 = c.S4;
        c.A0 = mem.ReadU32(c.S3 + 4294967292u);
        c.A2 = c.S0 + 28u;
        c.RA = 2149319060u;
        SoTN_main.NormalColorCol(c, m);
        c.A1 = c.S4;
        c.A0 = mem.ReadU32(c.S3 + 0u);
        c.A2 = c.S0 + 40u;
        c.RA = 2149319076u;
        SoTN_main.NormalColorCol(c, m);
    // Each table pointer steps 16 bytes, and the record follows its link at +0. The loop runs six
    // faces.
    L_801BFEF4:
        c.S1 = c.S1 + 16u;
        c.S5 = c.S5 + 16u;
        c.S3 = c.S3 + 16u;
        c.S0 = mem.ReadU32(c.S0 + 0u);
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 6) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto L_801BFF74;
        }
        c.S6 = c.S6 + 16u;
        goto L_801BFF84;
    L_801BFF74:
        c.S6 = c.S6 + 16u;
    // This is the single exit: it restores RA and the callee-saved registers, then releases the
    // 256-byte frame.
    L_801BFE64:
        c.RA = mem.ReadU32(c.SP + 252u);
        c.S6 = mem.ReadU32(c.SP + 248u);
        c.S5 = mem.ReadU32(c.SP + 244u);
        c.S4 = mem.ReadU32(c.SP + 240u);
        c.S3 = mem.ReadU32(c.SP + 236u);
        c.S2 = mem.ReadU32(c.SP + 232u);
        c.S1 = mem.ReadU32(c.SP + 228u);
        c.S0 = mem.ReadU32(c.SP + 224u);
        c.SP = c.SP + 256u;
    }
}
