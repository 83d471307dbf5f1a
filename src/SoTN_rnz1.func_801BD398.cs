/*
 * Two per-frame entity update routines, each taking its entity pointer in A0 and switching on the
 * step halfword at entity +44. func_801BD398 is the parent: step 0 spawns three children of kind
 * 0x49 into the slots right after itself and tags their +48 with 0, 1 and 2. Later steps move the
 * parent up and down and trigger sound cues. Every frame it then passes its own height change to
 * shared memory and walks its primitive list. func_801BDA24 is the child: it places itself from
 * the entity a fixed distance back in memory, and sprays particles while that entity's byte +136
 * is set. Both share the countdown tinting logic at +140/+22.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BD398(CpuContext c, IMemory m) {
            // Reserves a 0x50-byte stack frame and saves S0–S3 and RA, which the epilogue at
            // loc_801BDA04 restores. S2 then holds the entity pointer for the whole routine.
            PSMemory a = (PSMemory)m;
            c.SP -= 0x50u;
            a.WriteU32(c.SP + 0x40u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 0x48u, c.RA);
            a.WriteU32(c.SP + 0x44u, c.S3);
            a.WriteU32(c.SP + 0x3Cu, c.S1);
            a.WriteU32(c.SP + 0x38u, c.S0);
            // The second argument to the collision test is 0x32 when the variant halfword +48 is
            // nonzero and 0x18 when it is zero, so the two variants test different box sizes.
            c.V0 = a.ReadU16(c.S2 + 0x30u);
            c.A1 = 0x32u;
            if (c.V0 != 0u) goto loc_801BD3C8;
            c.A1 = 0x18u;
        loc_801BD3C8:
            c.A0 = c.S2;
            c.A2 = 0x10u;
            c.A3 = 4u;
            c.RA = 0x801BD3D8u;
            RNZ1_GetPlayerCollisionWith(c, m);
            // S3 keeps the collision result for the rest of the frame. Step 4 and the common tail
            // at loc_801BD914 only do their carry work when it is nonzero.
            c.S3 = c.V0;
            // Switch on step +44: 2, 4 and 0xFF are matched directly, 0 and 1 through
            // loc_801BD414, and 3 is the value that is below 4 but not below 3. Any other value
            // goes straight to the common tail.
            c.V1 = (uint)a.ReadU16(c.S2 + 44);
            c.V0 = 2u;
            if (c.V1 == c.V0) goto loc_801BD604;
            c.V0 = (uint)(((int)(c.V1) < 3) ? 1 : 0);
            if (c.V0 != 0u) goto loc_801BD414;
            c.V0 = 4u;
            if (c.V1 == c.V0) goto loc_801BD7A0;
            c.V0 = (uint)(((int)(c.V1) < 4) ? 1 : 0);
            if (c.V0 != 0u) goto loc_801BD714;
            c.V0 = 0xFFu;
            if (c.V1 == c.V0) goto loc_801BD864;
            goto loc_801BD914;
        loc_801BD414:
            if (c.V1 == 0u) goto loc_801BD42C;
            c.V0 = 1u;
            if (c.V1 == c.V0) goto loc_801BD590;
            goto loc_801BD914;
        loc_801BD42C:
            c.A0 = 0x80180000u;
            c.A0 += 0xC78u;
            c.RA = 0x801BD440u;
            RNZ1_InitializeEntity(c, m);
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            c.S1 = c.S2 + 0xBCu;
            // Variant 0 sets its own fields (+86 = 3, +18 = 0x10 and so on) and spawns nothing. A
            // nonzero variant sets +86 = 6 and +18 = 0x1A, then spawns children.
            if (c.V0 != 0u) goto loc_801BD48C;
            c.V0 = 3u;
            a.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 60, (ushort)c.V0);
            c.V0 = 0x14u;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 0x10u;
            a.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 0x50u;
            a.WriteU16(c.S2 + 66, (ushort)c.V0);
            c.V0 = 0xFu;
            a.WriteU16(c.S2 + 64, (ushort)c.V0);
            goto loc_801BD4C4;
        loc_801BD48C:
            c.S0 = 0u;
            c.V0 = 6u;
            a.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 0x1Au;
            a.WriteU16(c.S2 + 18, (ushort)c.V0);
        loc_801BD4A0:
            Interrupts.Poll(c, m);
            c.A0 = 0x49u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 0x801BD4B0u;
            RNZ1_CreateEntityFromEntity(c, m);
            a.WriteU16(c.S1 + 48, (ushort)c.S0);
            c.S0 += 1u;
            c.V0 = (uint)(((int)(c.S0) < 3) ? 1 : 0);
            if (c.V0 == 0u) goto loc_801BD4C0;
            c.S1 += 188u;
            goto loc_801BD4A0;
        loc_801BD4C0:
            c.S1 += 188u;
        loc_801BD4C4:
            c.A0 = 4u;
            // Calls the function pointer stored at 0x80040000-0x3848 with A0 = 4 and A1 = 0x20.
            // Its 16-bit result is an index, or -1.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x20u;
            c.RA = 0x801BD4DCu;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left then arithmetic right by 16 sign-extends the low halfword. A result of
            // 0xFFFF therefore becomes -1, and the entity is destroyed and the frame ends.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) goto loc_801BD500;
            c.V0 = c.A0 << 1;
            c.A0 = c.S2;
            c.RA = 0x801BD4F8u;
            DestroyEntity_rnz1(c, m);
            goto loc_801BDA04;
        loc_801BD500:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)a.ReadU32(c.S2 + 52);
            c.V1 = 0x800000u;
            a.WriteU32(c.S2 + 100, c.A0);
            a.WriteU32(c.S2 + 124, c.S0);
            // Bit 0x800000 is ORed into the flags word +52 once the list is attached. If the head
            // is null, the node setup below is skipped.
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52, c.V0);
            if (c.S0 == 0u) goto loc_801BD914;
            // Walks the list through each node's first word, which links to the next node. Every
            // node gets the same values: +26 = 0x14, +14 = 0x232, bytes 0xE0 at +36/+12, 0xF0 at
            // +48/+24, and +50 = 8.
            c.T0 = 0x14u;
            c.A3 = 0x232u;
            c.A0 = 0xE0u;
            c.V1 = 0xF0u;
            c.A2 = 0xFFFFu;
            c.A1 = 8u;
            a.WriteU16(c.S0 + 26, (ushort)c.T0);
        loc_801BD54C:
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 14, (ushort)c.A3);
            a.WriteU8(c.S0 + 36, (byte)c.A0);
            a.WriteU8(c.S0 + 12, (byte)c.A0);
            a.WriteU8(c.S0 + 48, (byte)c.V1);
            a.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = (uint)a.ReadU16(c.S2 + 36);
            a.WriteU16(c.S0 + 50, (ushort)c.A1);
            // Adding 0xFFFF and storing 16 bits gives the entity's +36 minus one. Each node is
            // therefore placed one step ahead of the entity's own +36 value.
            c.V0 = c.V0 + c.A2;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0u) goto loc_801BD914;
            a.WriteU16(c.S0 + 26, (ushort)c.T0);
            goto loc_801BD54C;
        loc_801BD590:
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            c.V1 = 0x20u;
            if (c.V0 != 0u) goto loc_801BD5B0;
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            a.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        loc_801BD5B0:
            c.V0 = (uint)a.ReadU16(c.S2 + 128);
            // +6 moves down one when the timer is odd and up one when it is even, so it alternates
            // around its start. With timer 0x20, 32 frames pass before the timer reaches zero.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto loc_801BD5CC;
            c.V0 = (uint)a.ReadU16(c.S2 + 6);
            c.V0 = c.V0 - 1u;
            goto loc_801BD5D4;
        loc_801BD5CC:
            c.V0 = (uint)a.ReadU16(c.S2 + 6);
            c.V0 = c.V0 + 1u;
        loc_801BD5D4:
            a.WriteU16(c.S2 + 6, (ushort)c.V0);
            // Only the low 16 bits of the decremented timer are tested. When they reach zero,
            // func_801B0EF8 is called with 2 through loc_801BD854.
            c.V0 = (uint)a.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto loc_801BD914;
            goto loc_801BD854;
        loc_801BD604:
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            c.V1 = 0x8000u;
            if (c.V0 != 0u) goto loc_801BD624;
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            a.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        loc_801BD624:
            c.V0 = 0x80040000u;
            // The word at 0x80040000-0x3668 is used as a frame counter. Sound 0x6DC plays whenever
            // its low three bits are zero, which is once every 8 counts.
            c.V0 = a.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) goto loc_801BD644;
            c.A0 = 0x6DCu;
            c.RA = 0x801BD644u;
            RNZ1_PlaySfxPositional(c, m);
        loc_801BD644:
            c.RA = 0x801BD64Cu;
            func_801B066C(c, m);
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            if (c.V0 == 0u) goto loc_801BD668;
            c.V0 = (uint)a.ReadU32(c.S2 + 12);
            c.V0 = c.V0 + 0x4000u;
            a.WriteU32(c.S2 + 12, c.V0);
        loc_801BD668:
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            c.A2 = (uint)(short)a.ReadU16(c.S2 + 6);
            if (c.V0 == 0u) goto loc_801BD680;
            c.A2 = c.A2 + 0x1Cu;
            goto loc_801BD684;
        loc_801BD680:
            c.A2 = c.A2 + 0x10u;
        loc_801BD684:
            c.A0 = c.A1;
            c.A1 = c.A2;
            c.A2 = c.SP + 0x10u;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3844u);
            c.A3 = 0u;
            c.RA = 0x801BD6ACu;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the buffer's first word means a hit. Without it, the step just continues
            // next frame.
            c.V0 = a.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto loc_801BD914;
            c.A0 = 0x63Du;
            c.RA = 0x801BD6C8u;
            RNZ1_PlaySfxPositional(c, m);
            c.V0 = (uint)a.ReadU16(c.S2 + 6);
            // On a hit, sound 0x63D plays and the halfword at buffer offset 0x18 (SP+0x28) is
            // added to +6. func_801B0EF8 is then called with 3.
            c.V1 = (uint)a.ReadU16(c.SP + 0x28);
            c.A0 = 3u;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.RA = 0x801BD6E0u;
            func_801B0EF8(c, m);
            // A nonzero variant also calls the function pointer at 0x80040000-0x3840 with A0 = 1
            // after the hit.
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            if (c.V0 == 0u) goto loc_801BD914;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3840u);
            c.A0 = 1u;
            c.RA = 0x801BD704u;
            Dispatcher.Call(c, m, c.V0);
            goto loc_801BD914;
        loc_801BD714:
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            if (c.V0 != 0u) goto loc_801BD74C;
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            if (c.V0 == 0u) goto loc_801BD734;
            c.V0 = 0x40u;
            goto loc_801BD738;
        loc_801BD734:
            c.V0 = 0x40u;
            c.V0 = 0x20u;
        loc_801BD738:
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        loc_801BD74C:
            c.V1 = (uint)a.ReadU16(c.S2 + 48);
            c.V0 = 1u;
            // Byte +136 is held at 1 for the whole countdown. Children in func_801BDA24 read it
            // through their parent offset to decide whether to emit particles.
            a.WriteU8(c.S2 + 136, (byte)c.V0);
            if (c.V1 == 0u) goto loc_801BD770;
            c.V0 = (uint)a.ReadU16(c.S2 + 128);
            // A nonzero variant plays sound 0x652 whenever the timer is a multiple of 4, that is
            // 16 times over 0x40 frames.
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) goto loc_801BD770;
            c.A0 = 0x652u;
            c.RA = 0x801BD770u;
            RNZ1_PlaySfxPositional(c, m);
        loc_801BD770:
            c.V0 = (uint)a.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto loc_801BD914;
            a.WriteU8(c.S2 + 136, (byte)0);
            c.A0 = 4u;
            c.RA = 0x801BD798u;
            func_801B0EF8(c, m);
            goto loc_801BD914;
        loc_801BD7A0:
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            if (c.V0 != 0u) goto loc_801BD7C4;
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            c.V1 = 0xFFFF8000u;
            a.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        loc_801BD7C4:
            c.V0 = 0xAAAA0000u;
            c.A0 = 0x80040000u;
            c.A0 = a.ReadU32(c.A0 - 0x3668u);
            c.V0 = c.V0 | 0xAAABu;
            ulong b = ((ulong)c.A0) * ((ulong)c.V0); c.LO = (uint)b; c.HI = (uint)(b >> 32);
            // S2-182 is field +6 of the slot 188 bytes before this entity. The limit is that value
            // plus 32.
            c.V0 = (uint)(short)a.ReadU16(c.S2 - 182u);
            c.S1 = c.V0 + 32u;
            c.V1 = c.HI;
            c.V1 = c.V1 >> 3;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if (c.A0 != c.V0) goto loc_801BD808;
            c.A0 = 0x6DBu;
            c.RA = 0x801BD808u;
            RNZ1_PlaySfxPositional(c, m);
        loc_801BD808:
            c.RA = 0x801BD810u;
            func_801B066C(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6);
            // Signed compare: once +6 falls below the limit, +12 is zeroed, +6 is clamped to the
            // limit and func_801B0EF8 is called with 1.
            c.V0 = (uint)(((int)(c.V0) < (int)(c.S1)) ? 1 : 0);
            c.A0 = 1u;
            if (c.V0 == 0u) goto loc_801BD830;
            a.WriteU32(c.S2 + 12, 0u);
            a.WriteU16(c.S2 + 6, (ushort)c.S1);
            c.RA = 0x801BD830u;
            func_801B0EF8(c, m);
        loc_801BD830:
            if (c.S3 == 0u) goto loc_801BD94C;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x2F20u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto loc_801BD914;
            a.WriteU32(c.S2 + 12, 0u);
        loc_801BD854:
            c.A0 = 2u;
            c.RA = 0x801BD85Cu;
            func_801B0EF8(c, m);
            goto loc_801BD914;
        loc_801BD864:
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86);
            c.A0 = 0x801A0000u;
            c.A0 += 0x629Cu;
            c.RA = 0x801BD878u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x80u;
            // +48 and +46 act as latches: each is set on the first frame its bit is seen and
            // cleared when the bit drops. Holding a bit therefore changes +86 only once.
            if (c.V0 == 0u) goto loc_801BD8C0;
            c.V0 = (uint)a.ReadU16(c.S2 + 48);
            if (c.V0 != 0u) goto loc_801BD914;
            c.V0 = (uint)a.ReadU16(c.S2 + 86);
            c.V1 = (uint)a.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S2 + 86, (ushort)c.V0);
            a.WriteU16(c.S2 + 48, (ushort)c.V1);
            goto loc_801BD8C4;
        loc_801BD8C0:
            a.WriteU16(c.S2 + 48, (ushort)0u);
        loc_801BD8C4:
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0u) goto loc_801BD910;
            c.V0 = (uint)a.ReadU16(c.S2 + 46);
            if (c.V0 != 0u) goto loc_801BD914;
            c.V0 = (uint)a.ReadU16(c.S2 + 86);
            c.V1 = (uint)a.ReadU16(c.S2 + 46);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S2 + 86, (ushort)c.V0);
            a.WriteU16(c.S2 + 46, (ushort)c.V1);
            goto loc_801BD914;
        loc_801BD910:
            a.WriteU16(c.S2 + 46, (ushort)0u);
        loc_801BD914:
            c.A0 = 0u;
            if (c.S3 == 0u) goto loc_801BD94C;
            c.A2 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x3092u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 132);
            // Example: saved +132 = 100, now +6 = 98 with offset 0, so delta = -2. That delta is
            // added to the halfword at 0x800733DE, then the function pointer at 0x80040000-0x37DC
            // is called with A0 = 0 and A1 = 1.
            c.A2 = c.A2 + c.V0;
            c.A2 = c.A2 - c.V1;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 0x33DEu);
            c.V1 = 0x80040000u;
            c.V1 = a.ReadU32(c.V1 - 0x37DCu);
            c.V0 = c.V0 + c.A2;
            c.At = 0x80070000u;
            a.WriteU16(c.At + 0x33DEu, (ushort)c.V0);
            c.A1 = 1u;
            c.RA = 0x801BD94Cu;
            Dispatcher.Call(c, m, c.V1);
        loc_801BD94C:
            c.S0 = (uint)a.ReadU32(c.S2 + 124);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.S1 = (uint)(short)a.ReadU16(c.S2 - 182u);
            c.A2 = c.V0 - 16u;
            if (c.S0 == 0u) goto loc_801BD9AC;
            c.A0 = c.S0;
        loc_801BD964:
            Interrupts.Poll(c, m);
            c.A1 = c.A2;
            c.A2 = c.S1;
            c.RA = 0x801BD970u;
            func_801BD0EC(c, m);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)(c.V0) >> 16);
            c.S0 = a.ReadU32(c.S0);
            // The walk stops as soon as a call returns zero or the list ends. The link is already
            // advanced, so the node after the one returning zero is the first to be reset below.
            if (c.A2 == 0u) goto loc_801BD990;
            if (c.S0 == 0u) goto loc_801BD98C;
            c.A0 = c.S0;
            goto loc_801BD964;
        loc_801BD98C:
            c.A0 = c.S0;
        loc_801BD990:
            c.V0 = 8u;
            if (c.S0 == 0u) goto loc_801BD9AC;
        loc_801BD998:
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) goto loc_801BD998;
        loc_801BD9AC:
            c.V0 = (uint)a.ReadU16(c.S2 + 6);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x3092u);
            c.A0 = (uint)a.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 132, (ushort)c.V0);
            // A nonzero variant returns here. Only variant 0 runs the tint countdown below.
            if (c.A0 != 0u) goto loc_801BDA04;
            // A nonzero byte +72 reloads the 32-bit counter +140 with 0x37. Otherwise it counts
            // down by one a frame and stops at zero.
            c.V0 = (uint)a.ReadU8(c.S2 + 72);
            if (c.V0 == 0u) goto loc_801BD9D8;
            c.V0 = 0x37u;
            a.WriteU32(c.S2 + 140, c.V0);
        loc_801BD9D8:
            c.V0 = (uint)a.ReadU32(c.S2 + 140);
            if (c.V0 == 0u) goto loc_801BD9EC;
            c.V0 = c.V0 - 1u;
            a.WriteU32(c.S2 + 140, c.V0);
        loc_801BD9EC:
            c.V0 = (uint)a.ReadU32(c.S2 + 140);
            c.V1 = 0x80180000u;
            c.V1 = a.ReadU16(c.V1 + 0xC7Eu);
            // +22 is the base halfword at 0x80180C7E plus +140 shifted right by 3. Right after a
            // reload, 0x37 = 55 adds 6. The offset then falls by one every 8 frames until it
            // reaches 0.
            c.V0 = (uint)((int)(c.V0) >> 3);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S2 + 22, (ushort)c.V1);
        loc_801BDA04:
            c.RA = a.ReadU32(c.SP + 0x48u);
            c.S3 = (uint)a.ReadU32(c.SP + 0x44u);
            c.S2 = (uint)a.ReadU32(c.SP + 0x40u);
            c.S1 = (uint)a.ReadU32(c.SP + 0x3Cu);
            c.S0 = (uint)a.ReadU32(c.SP + 0x38u);
            c.SP += 80u;
            return;
        }

        /// <summary>
        /// Child update: step 0 initialises and sets up a primitive list, then falls into step 1.
        /// Step 1 animates, places itself from its parent and emits particles. Any other step skips
        /// straight to the tint countdown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BDA24(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x20u;
            a.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x18u, c.RA);
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.V1 = (uint)a.ReadU16(c.S1 + 44);
            if (c.V1 == 0u) goto loc_801BDA60;
            c.V0 = 1u;
            if (c.V1 == c.V0) goto loc_801BDB94;
            goto loc_801BDD18;
        loc_801BDA60:
            c.A0 = 0x80180000u;
            c.A0 += 0xC78u;
            c.RA = 0x801BDA68u;
            RNZ1_InitializeEntity(c, m);
            // Same pattern as the parent's step 0 with different fields (+18 = 7, bytes 0x0D/5).
            // The allocator is called with A0 = 0x11 and A1 = 0x20 instead of 4. A -1 result
            // destroys the entity.
            c.A0 = 0x11u;
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 7u;
            a.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = 0xDu;
            a.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 5u;
            a.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 0x50u;
            a.WriteU16(c.S1 + 66, (ushort)c.V0);
            c.V0 = 0xFu;
            a.WriteU16(c.S1 + 64, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x20u;
            c.RA = 0x801BDAB0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) goto loc_801BDAD0;
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801BDACCu;
            DestroyEntity_rnz1(c, m);
            goto loc_801BDF78;
        loc_801BDAD0:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)a.ReadU32(c.S1 + 52);
            c.V1 = 0x800000u;
            a.WriteU32(c.S1 + 100, c.A0);
            a.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            if (c.S0 == 0u) goto loc_801BDB94;
            // Every node gets bytes +12/+13 = 1, bytes +4..+6 = 0x40, +50 = 8, and +38 = the
            // entity's +36 plus 2.
            c.A0 = 1u;
            c.V1 = 0x40u;
            c.A1 = 8u;
        loc_801BDB4C:
            Interrupts.Poll(c, m);
            a.WriteU8(c.S0 + 13, (byte)c.A0);
            a.WriteU8(c.S0 + 12, (byte)c.A0);
            a.WriteU8(c.S0 + 4, (byte)c.V1);
            a.WriteU8(c.S0 + 5, (byte)c.V1);
            a.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V0 = (uint)a.ReadU16(c.S1 + 36);
            a.WriteU16(c.S0 + 50, (ushort)c.A1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) goto loc_801BDB4C;
        loc_801BDB94:
            c.A0 = 0x80180000u;
            c.A0 += 0x24B8u;
            c.A1 = c.S1;
            c.RA = 0x801BDB5Cu;
            RNZ1_AnimateEntity(c, m);
            // The shifts compute index*188: 2i, 3i, 48i, 47i, 188i. V1 - 188 is then the slot
            // (index+1)*188 bytes back, which is the spawning parent in the layout func_801BD398's
            // loop creates. Offsets -186 and -182 are that slot's +2 and +6.
            c.V0 = (uint)a.ReadU16(c.S1 + 48);
            c.A1 = (uint)a.ReadU16(c.S1 + 48);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.S1 - c.V1;
            c.V0 = (uint)a.ReadU16(c.V1 - 186);
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.V1 - 182);
            c.A0 = (uint)a.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + 18u;
            c.A0 = c.A0 - 36u;
            a.WriteU16(c.S1 + 6, (ushort)c.V0);
            // x = parent +2 - 36 + index*36, using 9i<<2. Indexes 0, 1 and 2 land at -36, 0 and
            // +36 around the parent. y = parent +6 + 18.
            c.V0 = c.A1 << 3;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 + c.V0;
            a.WriteU16(c.S1 + 2, (ushort)c.A0);
            // V1 - 52 is the parent's byte +136, which step 3 of func_801BD398 holds at 1. While
            // it is zero, no particles are produced.
            c.V0 = (uint)a.ReadU8(c.V1 - 52);
            if (c.V0 == 0u) goto loc_801BDD18;
            c.V0 = 0x80040000u;
            // Particles spawn only when the frame counter is odd. They take a free slot between
            // 0x80080000-0x27A8 and 0xBC0 bytes after it, with kind 6.
            c.V0 = a.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto loc_801BDCBC;
            c.A0 = 0x80080000u;
            c.A0 -= 0x27A8u;
            c.A1 = c.A0 + 0xBC0u;
            c.RA = 0x801BDBE8u;
            RNZ1_AllocEntity(c, m);
            c.S0 = (uint)c.V0;
            if (c.S0 == 0u) goto loc_801BDCBC;
            c.A0 = 6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801BDC00u;
            RNZ1_CreateEntityFromEntity(c, m);
            // The particle gets +48 = 0x10, +36 one above this entity, +6 twelve lower than its
            // copied value, and +2 shifted by (random & 0x1F) - 16, a range of -16..+15.
            c.V0 = 0x10u;
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S1 + 36);
            c.V1 = (uint)a.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 12u;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
            a.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.RA = 0x801BDC24u;
            Random_rnz1(c, m);
            c.V1 = (uint)a.ReadU16(c.S0 + 2);
            c.V0 = c.V0 & 0x1Fu;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 2, (ushort)c.V1);
        loc_801BDCBC:
            c.A0 = (uint)a.ReadU32(c.S1 + 124);
            c.RA = 0x801BDC44u;
            RNZ1_FindFirstUnkPrim(c, m);
            c.S0 = (uint)c.V0;
            if (c.S0 == 0u) goto loc_801BDD18;
            a.WriteU8(c.S0 + 19, (byte)0);
            c.V0 = (uint)a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.RA = 0x801BDC68u;
            Random_rnz1(c, m);
            c.A0 = 2u;
            c.V1 = (uint)a.ReadU16(c.S1 + 2);
            c.V0 = c.V0 & 0x1Fu;
            a.WriteU8(c.S0 + 43, (byte)c.A0);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 16u;
            a.WriteU16(c.S0 + 8, (ushort)c.V1);
        loc_801BDD18:
            c.V0 = (uint)a.ReadU8(c.S1 + 72);
            if (c.V0 == 0u) goto loc_801BDD34;
            c.V0 = 0x37u;
            a.WriteU32(c.S1 + 140, c.V0);
        loc_801BDD34:
            c.V0 = (uint)a.ReadU32(c.S1 + 140);
            if (c.V0 == 0u) goto loc_801BDD48;
            c.V0 = c.V0 - 1u;
            a.WriteU32(c.S1 + 140, c.V0);
        loc_801BDD48:
            c.S0 = (uint)a.ReadU32(c.S1 + 124);
            c.V0 = (uint)a.ReadU32(c.S1 + 140);
            c.V1 = 0x80180000u;
            c.V1 = a.ReadU16(c.V1 + 0xC7Eu);
            c.V0 = (uint)((int)(c.V0) >> 3);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
            // Visits every node except the last one, the node whose link is zero, and calls
            // func_801BD184 on each node with bit 2 of byte +43 set. A list with one node skips
            // the loop.
            c.V0 = (uint)a.ReadU32(c.S0);
            if (c.V0 == 0u) goto loc_801BDD9C;
        loc_801BDD6C:
            Interrupts.Poll(c, m);
            c.V0 = (uint)a.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto loc_801BDD84;
            c.A0 = c.S0;
            c.RA = 0x801BDCF4u;
            func_801BD184(c, m);
        loc_801BDD84:
            c.S0 = a.ReadU32(c.S0);
            c.V0 = (uint)a.ReadU32(c.S0);
            if (c.V0 != 0u) goto loc_801BDD6C;
        loc_801BDD9C:
            c.V0 = 2u;
            a.WriteU8(c.S0 + 43, (byte)c.V0);
            c.V0 = 0xFFFFFFF0u;
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S1 + 36);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
        loc_801BDF78:
            c.RA = a.ReadU32(c.SP + 0x18u);
            c.S1 = (uint)a.ReadU32(c.SP + 0x14u);
            c.S0 = (uint)a.ReadU32(c.SP + 0x10u);
            c.SP += 0x20u;
            return;
        }
    }
}
