/*
 * Three per-frame entity handlers. Each takes an entity address in A0 and branches on the 16-bit
 * step value at +0x2C of that entity. The first two track another entity at a fixed lower address
 * (0xBC and 0x178 bytes earlier). They copy its position and destroy themselves on their update
 * paths once its +0x26 is no longer 0x32. The first also spawns entities through
 * CreateEntityFromEntity_nz1 every 16 frames. The second fills a 52-byte record chosen at setup
 * and rewrites its corners each frame, and the third sets a starting velocity from the angle at
 * +0x82. All three save RA and S0–S2 in a 0x20-byte stack frame and restore them at one exit
 * label.
 */
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz1
{
    /// <summary>
    /// Step 0 sets up and, when +0x30 is zero, runs the update in the same frame. Step 1 runs the
    /// update, and step 2 only fades +0x6C. Any other step value returns without touching the
    /// entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkullLordOutline_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 0x20-byte frame and saves RA and S0–S2 because the calls below overwrite them.
        // Every path ends at L7, which restores them.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x14, c.S1);
        // The step is read as unsigned 16 bits, so the signed < 2 test below only separates 0 and
        // 1 from larger values.
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L7;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L7;
                goto L4;
            }
            // Step 0 setup: InitializeEntity_nz1 receives the address 0x80180BAC in A0. On the
            // +0x30 == 0 path, this method does not write the step field.
            c.A0 = 0x80180000u;
            c.A0 += 0xBAC;
            c.RA = 0x801BA2B4;
            InitializeEntity_nz1(c, m);
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = 3u;
            mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0x70u;
            mem.WriteU16(c.S0 + 0x3C, (ushort)0);
            // When +0x30 is nonzero, the update is skipped this frame. The step jumps to 2, +0x19
            // becomes 3 | 8 = 0xB and +0x30 is copied to +0x56, so later frames only fade +0x6C.
            if (c.V1 == 0)
            {
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x2u;
                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 0x19);
                c.V1 = mem.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 | 8;
                mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x56, (ushort)c.V1);
                goto L7;
            }
            // Both +0x1A and +0x1C start at 0x1E0, the value that phase 0 oscillates around and
            // phase 2 shrinks from.
            c.V0 = 0x1E0u;
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        }
        // AnimateEntity_nz1 receives 0x80181EF0 and this entity.
        c.A0 = 0x80180000u;
        c.A0 += 0x1EF0;
        c.A1 = c.S0;
        c.RA = 0x801BA30C;
        AnimateEntity_nz1(c, m);
        // S0 - 0x96 is +0x26 of the entity 0xBC bytes before this one, which is kept in S1. If
        // that value is not 0x32, this entity is destroyed.
        c.V1 = mem.ReadU16(c.S0 - 0x96);
        c.V0 = 0x32u;
        if (c.V1 != c.V0)
        {
            c.S1 = c.S0 - 0xBC;
            goto L5;
        }
        c.S1 = c.S0 - 0xBC;
        // Copies +0x14, +0x2 and +0x6 from the tracked entity, then increments the frame counter
        // at +0x80.
        c.V1 = mem.ReadU16(c.S0 - 0xA8);
        c.A0 = mem.ReadU16(c.S0 - 0xBA);
        c.V0 = mem.ReadU16(c.S0 + 0x80);
        c.A1 = mem.ReadU16(c.S0 - 0xB6);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        // Bit 1 of the new counter picks +3 or -3 on X, so the offset flips every two frames:
        // counter values 1, 2, 3, 4 give -3, +3, +3, -3.
        c.V0 = c.V0 & 2u;
        mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x2, (ushort)c.A0);
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S0 + 0x6, (ushort)c.A1);
        }
        else
        {
            mem.WriteU16(c.S0 + 0x6, (ushort)c.A1);
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 + 3u;
            goto L0;
        }
        c.V0 = mem.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 - 3u;
        L0:
        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        // Phase value at +0x2E: 0 oscillates +0x1C, 1 raises +0x6C, and 2 shrinks both scales. Any
        // other value goes straight to the spawn check at L3.
        c.V1 = mem.ReadU16(c.S0 + 0x2E);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L3;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L3;
                goto L2;
            }
            // Phase 0: +0x1C = 0x1E0 + (rcos(counter) << 6 >> 12), which is rcos divided by 64.
            // With rcos returning 4096 for 1.0, this ranges over 0x1E0 ± 64 (416..544). S2 = 0x80
            // is the value a spawned entity receives in +0x6C.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x80);
            c.S2 = 0x80u;
            c.RA = 0x801BA3AC;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 6;
            c.V1 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V1 + 0x1E0;
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            // When bit 0x100 of +0x34 on the tracked entity is set, both scales reset to 0x1E0,
            // +0x6C becomes 0x80 and the phase advances to 1.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = 0x1E0u;
                goto L3;
            }
            c.V0 = 0x1E0u;
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2E);
            c.V1 = 0x80u;
            mem.WriteU8(c.S0 + 0x6C, (byte)c.V1);
            goto L1;
        }
        // Phase 1: S2 keeps the value from before the +2, and that value is what a spawned entity
        // gets. Starting from 0x80, the byte passes 0xF0 after 57 frames (0x80 + 2*57 = 0xF2),
        // which advances the phase to 2.
        c.V0 = mem.ReadU8(c.S0 + 0x6C);
        c.S2 = mem.ReadU8(c.S0 + 0x6C);
        c.V0 = c.V0 + 2u;
        mem.WriteU8(c.S0 + 0x6C, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 0x6C);
        c.V0 = c.V0 < 0xF1 ? 1u : 0u;
        if (c.V0 != 0) goto L3;
        c.V0 = mem.ReadU16(c.S0 + 0x2E);
        L1:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        goto L3;
        L2:
        c.V0 = mem.ReadU8(c.S0 + 0x6C);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x1A);
        c.V0 = c.V0 + 0xFF;
        mem.WriteU8(c.S0 + 0x6C, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 0x6C);
        c.V1 = c.V1 - 0x8;
        // V0 ends as the stop flag. It is set when +0x6C reaches 0 or when either scale went below
        // zero. From 0x1E0 = 480, a scale reaches 0 after 60 frames and triggers destruction on
        // the 61st.
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V0 < 0x1 ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V0 < 0x1 ? 1u : 0u;
            c.V0 = 0x1u;
            c.V1 = 0x0u;
        }
        mem.WriteU16(c.S0 + 0x1A, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x1C);
        c.V1 = c.V1 - 0x8;
        if ((int)c.V1 < 0)
        {
            c.V0 = 0x1u;
            c.V1 = 0x0u;
        }
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V1);
            goto L5;
        }
        mem.WriteU16(c.S0 + 0x1C, (ushort)c.V1);
        // Only counter values whose low four bits are zero try to spawn. 0x801B038C is given two
        // addresses 0x1780 bytes apart, and a zero result skips spawning.
        L3:
        c.V0 = mem.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 & 0xF;
        if (c.V0 != 0) goto L7;
        c.A0 = 0x80080000u;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801BA494;
        Dispatcher.Call(c, m, 0x801B038Cu);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 0x33u;
            goto L7;
        }
        // The new entity is created with 0x33 in A0. It receives this entity's +0x56 as its +0x30,
        // plus +0x14, both scales and +0x24, and it takes the low byte of S2 as its +0x6C.
        c.A0 = 0x33u;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801BA4AC;
        CreateEntityFromEntity_nz1(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x56);
        mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x14);
        mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x1A);
        mem.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x1C);
        mem.WriteU8(c.S1 + 0x6C, (byte)c.S2);
        mem.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x24);
        mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        goto L7;
        L4:
        c.V1 = mem.ReadU8(c.S0 + 0x6C);
        c.V1 = c.V1 - 0x4;
        if ((int)c.V1 > 0) goto L6;
        L5:
        c.A0 = c.S0;
        c.RA = 0x801BA504;
        DestroyEntity_nz1(c, m);
        goto L7;
        L6:
        mem.WriteU8(c.S0 + 0x6C, (byte)c.V1);
        L7:
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Step 0 sets up and falls into the update in the same frame. Step 1 updates, step 2 spawns
    /// and then destroys, and any other step returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkullLordFlames_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L3;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L3;
                goto L1;
            }
            // Setup: InitializeEntity_nz1 is called with 0x80180BAC. Then the function pointer
            // stored at 0x8003C7B8 is called with A0 = 6 and A1 = 1.
            c.A0 = 0x80180000u;
            c.A0 += 0xBAC;
            c.RA = 0x801BA590;
            InitializeEntity_nz1(c, m);
            c.A0 = 0x6u;
            c.V0 = 0x1CFu;
            mem.WriteU16(c.S2 + 0x16, (ushort)c.V0);
            c.V0 = 0x4u;
            mem.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1u;
            c.RA = 0x801BA5B8;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, and a result of -1 destroys the entity at
            // once.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L2;
            }
            // The shifts and adds compute ((2a + a) * 4 + a) * 4 = 52 * a, which selects a 52-byte
            // record from 0x80086FEC; an index of 2 gives 0x80087054. The index goes to +0x64, the
            // address goes to +0x7C, and bit 0x800000 is set in +0x34.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FEC;
            c.A2 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 0x34);
            c.V1 = 0x800000u;
            mem.WriteU32(c.S2 + 0x64, c.A0);
            mem.WriteU32(c.S2 + 0x7C, c.A2);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 0x34, c.V0);
            // The byte pairs at +0xC, +0x18, +0x24 and +0x30 get the corners of the rectangle
            // (0x40,0x70)-(0x47,0x77). They follow the same corner order as the coordinates
            // written each frame.
            c.V0 = 0x4u;
            mem.WriteU8(c.A2 + 0x7, (byte)c.V0);
            c.V0 = 0x13u;
            mem.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
            c.V0 = 0x16Du;
            mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU8(c.A2 + 0x24, (byte)c.V0);
            mem.WriteU8(c.A2 + 0xC, (byte)c.V0);
            c.V0 = 0x47u;
            mem.WriteU8(c.A2 + 0x30, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
            c.V0 = 0x70u;
            mem.WriteU8(c.A2 + 0x19, (byte)c.V0);
            mem.WriteU8(c.A2 + 0xD, (byte)c.V0);
            c.V0 = 0x77u;
            mem.WriteU8(c.A2 + 0x31, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x25, (byte)c.V0);
            // The record's +0x26 is set to one more than this entity's +0x24.
            c.V0 = mem.ReadU16(c.S2 + 0x24);
            c.V1 = 0x2u;
            mem.WriteU16(c.A2 + 0x32, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
        }
        // S0 is the entity 0x178 bytes before this one, and its +0x2, +0x14, +0x56 and +0x6 are
        // read through negative offsets from S2. Its +0x14 is copied into this entity.
        c.S1 = (uint)(short)mem.ReadU16(c.S2 - 0x176);
        c.V0 = mem.ReadU16(c.S2 - 0x164);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 - 0x122);
        mem.WriteU16(c.S2 + 0x14, (ushort)c.V0);
        // When the tracked entity's +0x56 is 1, X shifts by 2 (the sign comes from its +0x14) and
        // Y is its Y minus 5. Otherwise X shifts by 1 and Y is its Y minus 9.
        c.V0 = 1u;
        if (c.V1 != c.V0)
        {
            c.S0 = c.S2 - 0x178;
        }
        else
        {
            c.S0 = c.S2 - 0x178;
            c.V0 = mem.ReadU16(c.S2 - 0x164);
            if (c.V0 != 0)
            {
                c.S1 = c.S1 + 0x2;
            }
            else
            {
                c.S1 = c.S1 - 0x2;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
            c.V1 = c.V0 - 0x5;
            goto L0;
        }
        c.V0 = mem.ReadU16(c.S2 - 0x164);
        if (c.V0 != 0)
        {
            c.S1 = c.S1 + 0x1;
        }
        else
        {
            c.S1 = c.S1 - 0x1;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
        c.V1 = c.V0 - 0x9;
        L0:
        mem.WriteU16(c.S2 + 0x2, (ushort)c.S1);
        mem.WriteU16(c.S2 + 0x6, (ushort)c.V1);
        // This entity is destroyed once the tracked entity's +0x26 is no longer 0x32. When the
        // tracked entity's +0x34 has bit 0x100 set, the step is incremented so that step 2 runs
        // later.
        c.V1 = mem.ReadU16(c.S0 + 0x26);
        c.V0 = 0x32u;
        if (c.V1 != c.V0) goto L2;
        c.V0 = mem.ReadU32(c.S0 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        }
        // Gets the angle from this entity to the one at 0x800733D8.
        c.A1 = 0x80070000u;
        c.A1 += 0x33D8;
        c.A0 = c.S2;
        c.RA = 0x801BA714;
        GetAngleBetweenEntities_nz1(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801BA724;
        SoTN_main.rcos(c, m);
        // S1 = rcos(angle) * 4 / 4096, a value in -4..4. The sign bit is added before halving so
        // that the halving rounds toward zero. Half goes into +0x2, and the centre is the new X
        // plus S1. Example: for angle 0, rcos gives 4096, so S1 = 4, X moves by 2 and the centre
        // lands at the old X + 6.
        c.V0 = c.V0 << 2;
        c.S1 = (uint)((int)c.V0 >> 12);
        c.A0 = c.S0;
        c.V0 = c.V0 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 0x2);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = c.S1 + c.V0;
        mem.WriteU16(c.S2 + 0x2, (ushort)c.V1);
        c.RA = 0x801BA758;
        SoTN_main.rsin(c, m);
        // rsin >> 12 is -1 for any negative sine, 0 below 4096 and 1 only at 4096. The four
        // corners are written as a 6x6 square: (x-3,y-3) at +0x8, (x+3,y-3) at +0x14, (x-3,y+3) at
        // +0x20 and (x+3,y+3) at +0x2C.
        c.A0 = c.S1 - 0x3;
        c.A1 = c.S1 + 0x3;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
        c.A2 = mem.ReadU32(c.S2 + 0x7C);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 - 0x3;
        c.V1 = c.V1 + 0x3;
        mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x8, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x2C, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0x14, (ushort)c.A1);
        mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
        mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
        goto L3;
        L1:
        c.A0 = 0x80080000u;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801BA7AC;
        Dispatcher.Call(c, m, 0x801B038Cu);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 0x2u;
        }
        else
        {
            c.A0 = 0x2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801BA7C4;
            CreateEntityFromEntity_nz1(c, m);
            c.V1 = mem.ReadU16(c.S2 + 0x24);
            c.V0 = 0x2u;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V1);
        }
        L2:
        c.A0 = c.S2;
        c.RA = 0x801BA7DC;
        DestroyEntity_nz1(c, m);
        L3:
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Step 0 sets the initial motion and step 1 moves the entity; any other step returns
    /// unchanged. Step 0 does not write the step field here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkullLordPieces_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 != c.V0) goto L2;
            goto L0;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0xBAC;
        c.RA = 0x801BA840;
        InitializeEntity_nz1(c, m);
        // Sets bit 0x80000000 of +0x34.
        c.V0 = mem.ReadU32(c.S2 + 0x34);
        c.V1 = 0x80000000u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 0x34, c.V0);
        c.RA = 0x801BA854;
        Dispatcher.Call(c, m, 0x801AC6E0u);
        // The low two bits of the value from 0x801AC6E0, with 3 folded into 2, give 0..2, so +0x56
        // becomes 9, 10 or 11.
        c.S1 = c.V0 & 0x3;
        c.V0 = 0x3u;
        if (c.S1 == c.V0)
        {
            c.S1 = 0x2u;
        }
        c.S0 = mem.ReadU16(c.S2 + 0x82);
        c.V0 = c.S1 + 0x9;
        mem.WriteU16(c.S2 + 0x56, (ushort)c.V0);
        c.RA = 0x801BA878;
        Dispatcher.Call(c, m, 0x801AC6E0u);
        // The factor (r & 0xF) + 2, in the range 2..17, scales rcos of the angle at +0x82 into
        // +0x8. For example, angle 0 with factor 2 gives 4096 * 2 = 0x2000.
        c.V0 = c.V0 & 0xF;
        c.S1 = c.V0 + 0x2;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801BA890;
        SoTN_main.rcos(c, m);
        long speedX = (long)(int)c.S1 * (int)c.V0;
        c.LO = (uint)speedX;
        c.HI = (uint)(speedX >> 32);
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 0x8, c.V0);
        c.RA = 0x801BA8A0;
        Dispatcher.Call(c, m, 0x801AC6E0u);
        // The factor 32 - (r & 0x1F), in the range 1..32, is negated and scales rsin into +0xC, so
        // a positive sine gives a negative +0xC.
        c.V0 = c.V0 & 0x1F;
        c.V1 = 0x20u;
        c.S1 = c.V1 - c.V0;
        c.A0 = c.S0;
        c.RA = 0x801BA8B4;
        SoTN_main.rsin(c, m);
        c.V1 = 0x0u - c.S1;
        long speedY = (long)(int)c.V1 * (int)c.V0;
        c.LO = (uint)speedY;
        c.HI = (uint)(speedY >> 32);
        c.V0 = 0x30u;
        mem.WriteU8(c.S2 + 0x18, (byte)c.V0);
        c.V0 = 0x4u;
        mem.WriteU8(c.S2 + 0x19, (byte)c.V0);
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 0xC, c.V0);
        goto L2;
        L0:
        c.RA = 0x801BA8E0;
        MoveEntity_nz1(c, m);
        c.V0 = mem.ReadU32(c.S2 + 0xC);
        c.V1 = mem.ReadU32(c.S2 + 0x8);
        c.V0 = c.V0 + 0x2000;
        if ((int)c.V1 <= 0)
        {
            mem.WriteU32(c.S2 + 0xC, c.V0);
        }
        else
        {
            mem.WriteU32(c.S2 + 0xC, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x1E);
            c.V0 = c.V0 + 0x80;
            goto L1;
        }
        c.V0 = mem.ReadU16(c.S2 + 0x1E);
        c.V0 = c.V0 - 0x80;
        L1:
        mem.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
        L2:
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
}
