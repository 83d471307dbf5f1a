/*
 * Three per-frame entity routines working on a CPU register context with MIPS register roles:
 * A0–A3 carry arguments, V0 the result, S0–S3 are saved across calls, and RA is set before each
 * call. Each routine keeps its entity pointer from A0 in a saved register, saves those registers
 * in its own stack frame, and restores them on every exit path. func_801D0B40_te4 runs setup and
 * spawns one child into the 0xBC-byte slot after its entity. func_801D0BB4 is a state machine
 * keyed on the halfword at +44 that may spawn three children into the following slots. It also
 * builds a chain of nodes from a table at 0x80086A9C, and while the player collision check reports
 * contact it forwards its own movement to the halfword at 0x80072E8E. func_801D119C places itself
 * relative to the slot (+48 + 1) entries before it, emits particles while that slot's byte +136 is
 * set, and updates its own node chain.
 */
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te4
    {
        /// <summary>
        /// Does work only while the step at +44 is zero; otherwise it just enters and leaves its
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0B40_te4(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 24-byte frame. S0 is saved at +16 and then holds the entity pointer, and
            // RA is saved at +20 because the calls below overwrite it.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // A nonzero step means setup is skipped entirely.
            if (c.V0 != 0u) goto L_801D0C00;
            // 0x80180A10 is the parameter block passed to TE4_InitializeEntity; both other
            // routines pass the same address.
            c.A0 = 0x8018_0000u; // 0x80180000
            c.A0 = c.A0 + 0xA10u; // 0x80180A10
            c.RA = 0x801D0B70u;
            TE4_InitializeEntity(c, m);
            c.A0 = 49u;
            c.V0 = 1u;
            c.A1 = c.S0;
            // 0xBC (188) is the entity slot size, so A2 points at the slot directly after this
            // entity, which receives the new entity of kind 49.
            c.A2 = c.S0 + 0xBC;
            a.WriteU16(c.S0 + 60u, (ushort)0);
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.RA = 0x801D0B8Cu;
            TE4_CreateEntityFromEntity(c, m);
            // Offsets 194 and 236 are 188 + 6 and 188 + 48, which are fields +6 and +48 of the
            // child just created. The child's +6 is increased by 32 and it copies this entity's
            // +48.
            c.V0 = a.ReadU16(c.S0 + 194u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 32u;
            a.WriteU16(c.S0 + 194u, (ushort)c.V0);
            a.WriteU16(c.S0 + 236u, (ushort)c.V1);
            L_801D0C00:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Per-frame state machine whose +48 selects a single-entity layout (zero) or a three-child
        /// layout (nonzero); shared contact and node-chain handling follow every step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0BB4(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // 80-byte frame: S0–S3 and RA are saved at +56..+72, which leaves +16..+55 free as the
            // scratch buffer used by the indirect call in step 2.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 56u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            // Chooses the second argument for TE4_GetPlayerCollisionWith. It is 50 when +48 is
            // nonzero; when +48 is zero, the second assignment at the label leaves 24.
            if (c.V0 == 0u) goto L_801D0BDC;
            c.A1 = 50u;
            goto L_801D0BE0;
            L_801D0BDC:
            c.A1 = 50u;
            c.A1 = 24u;
            L_801D0BE0:
            c.A0 = c.S1;
            c.A2 = 16u;
            c.A3 = 4u;
            c.RA = 0x801D0BF4u;
            TE4_GetPlayerCollisionWith(c, m);
            // S3 keeps the collision result for the rest of the call; the shared tail and step 4
            // apply contact effects only when it is nonzero.
            c.S3 = c.V0;
            // Dispatch on the step at +44: steps 0–4 and 255 have handlers, and any other value
            // goes straight to the shared tail. The comparisons split at 3 and 4, narrowing the
            // value instead of testing each case in order.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L_801D0C08;
            c.V0 = (int)c.V1 < 3 ? 1u : 0u;
            goto L_801D0E1C;
            L_801D0C08:
            c.V0 = (int)c.V1 < 3 ? 1u : 0u;
            if (c.V0 == 0u) goto L_801D0C28;
            if (c.V1 != 0u) goto L_801D0C18;
            c.V0 = 1u;
            goto L_801D0C4C;
            L_801D0C18:
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L_801D10B0;
            goto L_801D0DB8;
            L_801D0C28:
            c.V0 = 4u;
            if (c.V1 != c.V0) goto L_801D0C34;
            c.V0 = (int)c.V1 < 4 ? 1u : 0u;
            goto L_801D0F5C;
            L_801D0C34:
            c.V0 = (int)c.V1 < 4 ? 1u : 0u;
            if (c.V0 == 0u) goto L_801D0C40;
            c.V0 = 255u;
            goto L_801D0EF4;
            L_801D0C40:
            c.V0 = 255u;
            if (c.V1 != c.V0) goto L_801D10B0;
            goto L_801D0FDC;
            L_801D0C4C:
            c.A0 = 0x8018_0000u; // 0x80180000
            c.A0 = c.A0 + 0xA10u; // 0x80180A10
            c.RA = 0x801D0C5Cu;
            TE4_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) goto L_801D0C6C;
            c.S2 = c.S1 + 0xBC;
            goto L_801D0C94;
            L_801D0C6C:
            c.S2 = c.S1 + 0xBC;
            c.V0 = 3u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 20u;
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            goto L_801D0CD8;
            L_801D0C94:
            c.S0 = 0u;
            c.V0 = 6u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 26u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            L_801D0CA4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = 50u;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = 0x801D0CBCu;
            TE4_CreateEntityFromEntity(c, m);
            a.WriteU16(c.S2 + 48u, (ushort)c.S0);
            c.S0 = c.S0 + 1u;
            // Loops while the counter is below 3; S2 moves past each slot before the next
            // creation.
            c.V0 = (int)c.S0 < 3 ? 1u : 0u;
            if (c.V0 == 0u) goto L_801D0CD0;
            c.S2 = c.S2 + 0xBC;
            goto L_801D0CA4;
            L_801D0CD0:
            c.S2 = c.S2 + 0xBC;
            L_801D0CD8:
            c.A0 = 4u;
            c.V0 = 0x8004_0000u; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 0x394Cu); // 0x8003C6B4
            c.A1 = 32u;
            c.RA = 0x801D0CE8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFF_FFFFu;
            // A result of -1 makes the entity destroy itself and skip the rest of the frame.
            if (c.A0 == c.V0) goto L_801D0CF8;
            c.V0 = c.A0 << 1;
            goto L_801D0D0C;
            L_801D0CF8:
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801D0D04u;
            TE4_DestroyEntity(c, m);
            goto L_801D1190;
            L_801D0D0C:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000u; // 0x80080000
            c.V1 = c.V1 + 0x6A9Cu; // 0x80086A9C
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 0x80_0000u; // 0x800000
            // Stores the index at +100 and the first node at +124, and sets flag 0x800000 in the
            // word at +52 whether or not the node pointer is null.
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 != 0u) goto L_801D0D48;
            a.WriteU32(c.S1 + 52u, c.V0);
            goto L_801D10B0;
            L_801D0D48:
            a.WriteU32(c.S1 + 52u, c.V0);
            // Constants written to the nodes. T0 = 20 goes to +26 of the first node here and to
            // +26 of each later node at the loop tail.
            c.T0 = 20u;
            c.A3 = 562u;
            c.A0 = 224u;
            c.V1 = 240u;
            c.A2 = 0xFFFFu;
            c.A1 = 8u;
            a.WriteU16(c.S0 + 26u, (ushort)c.T0);
            L_801D0D64:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 14u, (ushort)c.A3);
            a.WriteU8(c.S0 + 36u, (byte)c.A0);
            a.WriteU8(c.S0 + 12u, (byte)c.A0);
            a.WriteU8(c.S0 + 48u, (byte)c.V1);
            a.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V0 = a.ReadU16(c.S1 + 36u);
            a.WriteU16(c.S0 + 50u, (ushort)c.A1);
            // A2 is 0xFFFF, so after the 16-bit store each node's +38 is one less than the
            // entity's +36.
            c.V0 = c.V0 + c.A2;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            // The word at offset 0 of each node links to the next one; a zero link ends the chain.
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0u) goto L_801D10B0;
            a.WriteU16(c.S0 + 26u, (ushort)c.T0);
            goto L_801D0D64;
            L_801D0DB8:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) goto L_801D0DC8;
            c.V1 = 32u;
            goto L_801D0DD8;
            L_801D0DC8:
            c.V1 = 32u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L_801D0DD8:
            c.V0 = a.ReadU16(c.S1 + 128u);
            // Odd counts move +6 down by one and even counts move it up by one (32 gives +1, 31
            // gives -1, and so on), so 32 frames leave +6 unchanged.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801D0DF0;
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 1u;
            goto L_801D0DF8;
            L_801D0DF0:
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 1u;
            L_801D0DF8:
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            // The shift tests only the stored 16 bits. When the count reaches zero, func_801C3650
            // is called with 2.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801D10B0;
            goto L_801D0FC8;
            L_801D0E1C:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) goto L_801D0E2C;
            c.V1 = 32768u;
            goto L_801D0E30;
            L_801D0E2C:
            c.V1 = 32768u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 12u, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L_801D0E30:
            c.RA = 0x801D0E38u;
            func_801C2B70(c, m);
            c.V0 = a.ReadU16(c.S1 + 48u);
            // When +48 is nonzero, the word at +12 grows by a further 16384 on each frame of this
            // step.
            if (c.V0 == 0u) goto L_801D0E54;
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + 16384u;
            a.WriteU32(c.S1 + 12u, c.V0);
            L_801D0E54:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.A2 = (uint)(short)a.ReadU16(c.S1 + 6u);
            // The probe point is +2, and +6 plus 16 (when +48 is zero) or 28. These go in A0/A1,
            // with the stack buffer at SP+16 in A2 and 0 in A3.
            if (c.V0 != 0u) goto L_801D0E6C;
            c.A2 = c.A2 + 16u;
            goto L_801D0E70;
            L_801D0E6C:
            c.A2 = c.A2 + 28u;
            L_801D0E70:
            c.A0 = c.A1;
            c.A1 = c.A2;
            c.A2 = c.SP + 16u;
            c.V0 = 0x8004_0000u; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 0x3948u); // 0x8003C6B8
            c.A3 = 0u;
            c.RA = 0x801D0E98u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the first buffer word decides the outcome; if it is clear, the step repeats
            // next frame.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto L_801D0EAC;
            c.A0 = 3u;
            goto L_801D10B0;
            L_801D0EAC:
            c.A0 = 3u;
            // When the bit is set, +6 is moved by the halfword at SP+40 (offset 24 of the buffer),
            // and func_801C3650 is called with 3.
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V1 = a.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 0x801D0EC4u;
            func_801C3650(c, m);
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) goto L_801D10B0;
            // Entities with nonzero +48 also call the routine stored at 0x8003C6BC with A0 = 1.
            c.V0 = 0x8004_0000u; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 0x3944u); // 0x8003C6BC
            c.A0 = 1u;
            c.RA = 0x801D0EE8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L_801D10B0;
            L_801D0EF4:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) goto L_801D0F1C;
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) goto L_801D0F0C;
            c.V0 = 64u;
            goto L_801D0F10;
            L_801D0F0C:
            c.V0 = 64u;
            c.V0 = 32u;
            L_801D0F10:
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L_801D0F1C:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V1 = 1u;
            // Byte +136 stays 1 while the countdown runs and is cleared on the frame it reaches
            // zero, just before func_801C3650 is called with 4. func_801D119C reads this byte from
            // the slot before its own.
            a.WriteU8(c.S1 + 136u, (byte)c.V1);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801D10B0;
            a.WriteU8(c.S1 + 136u, (byte)0);
            c.A0 = 4u;
            c.RA = 0x801D0F54u;
            func_801C3650(c, m);
            goto L_801D10B0;
            L_801D0F5C:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) goto L_801D0F6C;
            c.V1 = 0xFFFF_8000u;
            goto L_801D0F7C;
            L_801D0F6C:
            c.V1 = 0xFFFF_8000u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 12u, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L_801D0F7C:
            c.V0 = (uint)(short)a.ReadU16(c.S1 - 182u);
            c.S2 = c.V0 + 32u;
            c.RA = 0x801D0F88u;
            func_801C2B70(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            // Signed compare: once +6 falls below the limit, +12 is zeroed, +6 is clamped to the
            // limit and func_801C3650 is called with 1. The contact check below runs either way.
            c.V0 = (int)c.V0 < (int)c.S2 ? 1u : 0u;
            if (c.V0 != 0u) goto L_801D0FA0;
            c.A0 = 1u;
            goto L_801D0FAC;
            L_801D0FA0:
            c.A0 = 1u;
            a.WriteU32(c.S1 + 12u, 0u);
            a.WriteU16(c.S1 + 6u, (ushort)c.S2);
            c.RA = 0x801D0FA8u;
            func_801C3650(c, m);
            L_801D0FAC:
            if (c.S3 == 0u) goto L_801D10CC;
            c.V0 = 0x8007_0000u; // 0x80070000
            c.V0 = a.ReadU32(c.V0 + 0x29D4u); // 0x800729D4
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto L_801D10B0;
            a.WriteU32(c.S1 + 12u, 0u);
            L_801D0FC8:
            c.A0 = 2u;
            c.RA = 0x801D0FD4u;
            func_801C3650(c, m);
            goto L_801D10B0;
            L_801D0FDC:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 0x801C_0000u; // 0x801C0000
            c.A0 = c.A0 - 0x2200u; // 0x801BDE00
            c.RA = 0x801D0FF0u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x8009_0000u; // 0x80090000
            c.V0 = a.ReadU16(c.V0 + 0x6F48u); // 0x80096F48
            c.V0 = c.V0 & 128u;
            // Bit 128 increments +86 once per change from clear to set. +48 acts as the latch and
            // is cleared while the bit is clear. While the latch is already set, the bit-32 check
            // below is skipped for that frame.
            if (c.V0 == 0u) goto L_801D1034;
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) goto L_801D10B0;
            c.V0 = a.ReadU16(c.S1 + 86u);
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            goto L_801D1038;
            L_801D1034:
            a.WriteU16(c.S1 + 48u, (ushort)0);
            L_801D1038:
            c.V0 = 0x8009_0000u; // 0x80090000
            c.V0 = a.ReadU16(c.V0 + 0x6F48u); // 0x80096F48
            c.V0 = c.V0 & 32u;
            // Bit 32 decrements +86 in the same way, with +46 as its latch.
            if (c.V0 == 0u) goto L_801D1078;
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) goto L_801D10B0;
            c.V0 = a.ReadU16(c.S1 + 86u);
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L_801D10B0;
            L_801D1078:
            a.WriteU16(c.S1 + 46u, (ushort)0);
            L_801D10B0:
            if (c.S3 != 0u) goto L_801D1088;
            c.A0 = 0u;
            goto L_801D10CC;
            L_801D1088:
            c.A0 = 0u;
            c.A2 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.V0 = 0x8007_0000u; // 0x80070000
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x2B42u); // 0x80072B42
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 132u);
            c.A2 = c.A2 + c.V0;
            c.A2 = c.A2 - c.V1;
            c.V0 = 0x8007_0000u; // 0x80070000
            c.V0 = a.ReadU16(c.V0 + 0x2E8Eu); // 0x80072E8E
            c.V1 = 0x8004_0000u; // 0x80040000
            // Then calls the routine stored at 0x8003C720 with A0 = 0 and A1 = 1.
            c.V1 = a.ReadU32(c.V1 - 0x38E0u); // 0x8003C720
            c.V0 = c.V0 + c.A2;
            c.At = 0x8007_0000u; // 0x80070000
            a.WriteU16(c.At + 0x2E8Eu, (ushort)c.V0);
            c.A1 = 1u;
            c.RA = 0x801D10C4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            L_801D10CC:
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.S2 = (uint)(short)a.ReadU16(c.S1 - 182u);
            if (c.S0 != 0u) goto L_801D10E0;
            c.A2 = c.V0 - 16u;
            goto L_801D1130;
            L_801D10E0:
            c.A2 = c.V0 - 16u;
            c.A0 = c.S0;
            L_801D10E4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.A2;
            c.A2 = c.S2;
            c.RA = 0x801D10E8u;
            func_801D0908(c, m);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.S0 = a.ReadU32(c.S0);
            // A zero result stops the chained calls, and every node after that one gets +50 = 8
            // instead. Reaching the end of the chain skips that second loop.
            if (c.A2 == 0u) goto L_801D110C;
            if (c.S0 == 0u) goto L_801D1108;
            c.A0 = c.S0;
            goto L_801D10E4;
            L_801D1108:
            c.A0 = c.S0;
            L_801D110C:
            if (c.S0 != 0u) goto L_801D1118;
            c.V0 = 8u;
            goto L_801D1130;
            L_801D1118:
            c.V0 = 8u;
            L_801D111C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) goto L_801D111C;
            L_801D1130:
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V1 = 0x8007_0000u; // 0x80070000
            c.V1 = a.ReadU16(c.V1 + 0x2B42u); // 0x80072B42
            c.A0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0u) goto L_801D114C;
            a.WriteU16(c.S1 + 132u, (ushort)c.V0);
            goto L_801D1190;
            L_801D114C:
            a.WriteU16(c.S1 + 132u, (ushort)c.V0);
            // A nonzero byte +72 reloads the counter at +140 with 55; otherwise the counter
            // decrements toward 0 and stays there.
            c.V0 = a.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u) goto L_801D115C;
            c.V0 = 55u;
            goto L_801D1164;
            L_801D115C:
            c.V0 = 55u;
            a.WriteU32(c.S1 + 140u, c.V0);
            L_801D1164:
            c.V0 = a.ReadU32(c.S1 + 140u);
            if (c.V0 != 0u) goto L_801D1170;
            c.V0 = c.V0 - 1u;
            goto L_801D1178;
            L_801D1170:
            c.V0 = c.V0 - 1u;
            a.WriteU32(c.S1 + 140u, c.V0);
            L_801D1178:
            c.V0 = a.ReadU32(c.S1 + 140u);
            // +22 becomes the halfword at 0x80180A16 (6 bytes into the setup block) plus +140 / 8.
            // A reload to 55 is decremented to 54, giving base + 6, and the offset decays to 0 as
            // the counter runs out.
            c.V1 = 0x8018_0000u; // 0x80180000
            c.V1 = a.ReadU16(c.V1 + 0xA16u); // 0x80180A16
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            L_801D1190:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Per-frame update for an entity that follows an anchor slot chosen by its +48, and emits
        /// particles and node updates while the anchor's +136 is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D119C(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // 32-byte frame saving S0, S1 and RA; S1 holds the entity.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            // Step 0 runs setup and then falls into the step-1 body in the same frame; step 1
            // starts there directly; other steps run only the counter and node code at L_801D1400.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) goto L_801D11C8;
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L_801D1400;
            goto L_801D12C4;
            L_801D11C8:
            c.V0 = 1u;
            c.A0 = 0x8018_0000u; // 0x80180000
            c.A0 = c.A0 + 0xA10u; // 0x80180A10
            c.RA = 0x801D11E0u;
            TE4_InitializeEntity(c, m);
            c.A0 = 17u;
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 7u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 13u;
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 5u;
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S1 + 64u, (ushort)c.V0);
            c.V0 = 65u;
            a.WriteU16(c.S1 + 66u, (ushort)c.V0);
            // Same node-block request as the setup in func_801D0BB4, but with A0 = 17; a -1 result
            // destroys the entity.
            c.V0 = 0x8004_0000u; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 0x394Cu); // 0x8003C6B4
            c.A1 = 32u;
            c.RA = 0x801D1228u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFF_FFFFu;
            if (c.A0 == c.V0) goto L_801D1238;
            c.V0 = c.A0 << 1;
            goto L_801D124C;
            L_801D1238:
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801D1244u;
            TE4_DestroyEntity(c, m);
            goto L_801D14B4;
            L_801D124C:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000u; // 0x80080000
            c.V1 = c.V1 + 0x6A9Cu; // 0x80086A9C
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 0x80_0000u; // 0x800000
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 != 0u) goto L_801D1288;
            a.WriteU32(c.S1 + 52u, c.V0);
            goto L_801D12C4;
            L_801D1288:
            a.WriteU32(c.S1 + 52u, c.V0);
            // Each node gets bytes +12/+13 = 1, bytes +4..+6 = 64, +50 = 8 and +38 = entity +36 +
            // 2.
            c.A0 = 1u;
            c.V1 = 64u;
            c.A1 = 8u;
            L_801D1294:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8(c.S0 + 13u, (byte)c.A0);
            a.WriteU8(c.S0 + 12u, (byte)c.A0);
            a.WriteU8(c.S0 + 4u, (byte)c.V1);
            a.WriteU8(c.S0 + 5u, (byte)c.V1);
            a.WriteU8(c.S0 + 6u, (byte)c.V1);
            c.V0 = a.ReadU16(c.S1 + 36u);
            a.WriteU16(c.S0 + 50u, (ushort)c.A1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) goto L_801D1294;
            L_801D12C4:
            c.A0 = 0x8018_0000u; // 0x80180000
            c.A0 = c.A0 + 0x2008u; // 0x80182008
            c.A1 = c.S1;
            c.RA = 0x801D12D4u;
            TE4_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.A1 = a.ReadU16(c.S1 + 48u);
            // Computes 188 * k for k = +48 as ((3k) * 16 - k) * 4. V1 - 188 is then the slot k + 1
            // entries before this one, so offsets -0xBA, -0xB6 and -0x34 from V1 are its fields
            // +2, +6 and +136. For example, k = 2 reads the slot at S1 - 564.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.S1 - c.V1;
            c.V0 = a.ReadU16(c.V1 - 0xBAu);
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 - 0xB6u);
            c.A0 = a.ReadU16(c.S1 + 2u);
            // +6 becomes the anchor's +6 + 18, and +2 becomes the anchor's +2 - 36 + 36k. So k =
            // 0, 1, 2 sit at -36, 0 and +36, matching the three slots func_801D0BB4 fills with +48
            // = 0, 1, 2.
            c.V0 = c.V0 + 18u;
            c.A0 = c.A0 - 36u;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 + c.V0;
            a.WriteU16(c.S1 + 2u, (ushort)c.A0);
            c.V0 = a.ReadU8(c.V1 - 0x34u);
            // Emission happens only while the anchor's byte +136 is nonzero; a child entity is
            // added only when bit 0 of the word at 0x8003C854 is set.
            if (c.V0 == 0u) goto L_801D1400;
            c.V0 = 0x8004_0000u; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 0x37ACu); // 0x8003C854
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801D13B0;
            // TE4_AllocEntity is given the range 0x8007D308 to 0x8007D308 + 0x1780. A null result
            // skips the child, but the first spare node is still updated.
            c.A0 = 0x8008_0000u; // 0x80080000
            c.A0 = c.A0 - 0x2CF8u; // 0x8007D308
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1360u;
            TE4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0u) goto L_801D136C;
            c.A0 = 6u;
            goto L_801D13B0;
            L_801D136C:
            c.A0 = 6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1378u;
            TE4_CreateEntityFromEntity(c, m);
            // The child, of kind 6, gets +48 = 16, a +36 one above this entity's, +6 moved by 12
            // and +2 offset by (random & 31) - 16, which is -16..+15.
            c.V0 = 16u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 12u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            c.RA = 0x801D139Cu;
            Random_te4(c, m);
            c.V1 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 31u;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 2u, (ushort)c.V1);
            L_801D13B0:
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.RA = 0x801D13BCu;
            // TE4_FindFirstUnkPrim is given the node chain from +124. A found node gets byte +19 =
            // 0, +10 = this +6 + 12, +8 = this +2 + (random & 31) - 16, and byte +43 = 2.
            TE4_FindFirstUnkPrim(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto L_801D1400;
            a.WriteU8(c.S0 + 19u, (byte)0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.RA = 0x801D13E0u;
            Random_te4(c, m);
            c.A0 = 2u;
            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 & 31u;
            a.WriteU8(c.S0 + 43u, (byte)c.A0);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 16u;
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            L_801D1400:
            c.V0 = a.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u) goto L_801D1410;
            c.V0 = 55u;
            goto L_801D1418;
            L_801D1410:
            c.V0 = 55u;
            a.WriteU32(c.S1 + 140u, c.V0);
            L_801D1418:
            c.V0 = a.ReadU32(c.S1 + 140u);
            if (c.V0 != 0u) goto L_801D1424;
            c.V0 = c.V0 - 1u;
            goto L_801D142C;
            L_801D1424:
            c.V0 = c.V0 - 1u;
            a.WriteU32(c.S1 + 140u, c.V0);
            L_801D142C:
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.V0 = a.ReadU32(c.S1 + 140u);
            c.V1 = 0x8018_0000u; // 0x80180000
            c.V1 = a.ReadU16(c.V1 + 0xA16u); // 0x80180A16
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            // Walks every node except the last. Those with the value-2 bit set in byte +43 are
            // passed to func_801D09A0.
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 != 0u) goto L_801D1450;
            c.V0 = 2u;
            goto L_801D1490;
            L_801D1450:
            c.V0 = 2u;
            L_801D1454:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto L_801D1470;
            c.A0 = c.S0;
            c.RA = 0x801D146Cu;
            func_801D09A0(c, m);
            L_801D1470:
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) goto L_801D1488;
            c.V0 = 2u;
            goto L_801D1454;
            L_801D1488:
            c.V0 = 2u;
            L_801D1490:
            a.WriteU8(c.S0 + 43u, (byte)c.V0);
            c.V0 = 0xFFFFFFF0u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            L_801D14B4:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
