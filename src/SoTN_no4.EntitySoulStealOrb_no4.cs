/*
 * Three entity routines work on the register context and memory: each takes an entity address in
 * A0, keeps it in a saved register, and reads the halfword step at +44. The first two routines set
 * up on step 0, update on step 1 and return on any other step. Each saves its callee-saved
 * registers and RA in a stack frame and restores them on every exit. Setup in the first two calls
 * a routine through a function pointer for an index, destroys the entity if it gets -1, and
 * otherwise stores the index at +100 to address 52-byte records at 0x80080000+28652 plus 52 times
 * it. The orb steers toward the entity at 0x80070000+13272 and copies table-driven coordinates
 * into its record; the second fills and steps twelve consecutive records; the foreground routine
 * applies a 20-byte table entry chosen by +48 and animates.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    /// <summary>
    /// Step 0 aims the orb and sets its speed, step 1 counts ticks, checks byte +72 and otherwise
    /// steers and moves it, and any other step returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_no4(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // The 32-byte frame holds S1, RA and S0, and branch_75 restores them; every path,
        // destruction included, ends there.
        c.SP -= 32u;
        pm.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 24u, c.RA);
        pm.WriteU32(c.SP + 16u, c.S0);
        c.V1 = pm.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                // V1 = 0x10 is the tick count that step 1 compares with +130, so it is loaded on
                // both paths.
                c.V1 = 0x10u;
                goto execute_branch_else;
            }
            c.V1 = 0x10u;
            goto branch_75;
        }
        // Setup calls the routine whose address is the word at 0x80040000-14408 with A0=4 and
        // A1=1; its result, sign-extended from 16 bits, becomes the record index.
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14408u);
        c.A1 = 0x1u;
        c.RA = 0x801D4A64u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        // A result of -1 means no index, so the entity is destroyed instead of being set up.
        if (c.S0 == c.V0)
        {
            goto branch_102;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2968;
        c.RA = 0x801D4A88u;
        InitializeEntity_no4(c, m);
        c.A0 = c.S1;
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 13272;
        // Forms S0*52 from shifts and adds: 3*S0, 12*S0, 13*S0, then 52*S0, so index 2 gives 104.
        // Offset 28702 is byte +50 of the record whose base is 0x80080000+28652, and that halfword
        // gets 8.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8u;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        pm.WriteU16(c.At + 28702, (ushort)c.V1);
        // Before aiming, this sets bit 0x800000 in the word at +52, stores the index at +100 and
        // clears +84.
        c.V0 = pm.ReadU32(c.S1 + 52);
        c.V1 = 0x800000u;
        pm.WriteU32(c.S1 + 100, c.S0);
        pm.WriteU16(c.S1 + 84, 0);
        c.V0 = c.V0 | c.V1;
        pm.WriteU32(c.S1 + 52, c.V0);
        c.RA = 0x801D4AD4u;
        // A1 was loaded above with 0x80070000+13272. The angle returned here replaces the index in
        // S0, which is safe because the index is already at +100.
        GetAngleBetweenEntities_no4(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)pm.ReadU16(c.S1 + 6);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(short)pm.ReadU16(c.A0 + 13274);
        // Chooses the side of the start offset. A2 is 1 when y at +6 is below 0x71. If x at +2 is
        // less than the target's +2 halfword (13274 = 13272+2), A2 is kept; otherwise it is
        // flipped.
        c.A2 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
        c.V1 = (uint)(short)pm.ReadU16(c.S1 + 2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.A1 = c.A2 ^ 0x1u;
        }
        else
        {
            c.A1 = c.A2 ^ 0x1u;
            c.A1 = c.A2;
        }
        // A nonzero choice subtracts, and zero adds, one of eight halfwords from the table at
        // 0x80180000+9220, picked by the low three bits of Random_no4. For example, random 13
        // gives 13&7=5, a byte offset of 10.
        c.V0 = c.A1 & 0xFFFFu;
        if (c.V0 != 0u)
        {
            c.RA = 0x801D4B14u;
            Random_no4(c, m);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = pm.ReadU16(c.At + 9220);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 0x801D4B38u;
            Random_no4(c, m);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = pm.ReadU16(c.At + 9220);
            c.V0 = c.V0 + c.S0;
        }
        // Stores the start angle at +124 and speed 0x400 at +128, and clears the turn rate at +126
        // and the flag at +60.
        pm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 0x400u;
        pm.WriteU16(c.S1 + 128, (ushort)c.V0);
        pm.WriteU16(c.S1 + 126, 0);
        pm.WriteU16(c.S1 + 60, 0);
        goto branch_75;
    execute_branch_else:;
        // Step 1 counts ticks in +130 and sets +60 to 1 on the tick where the sign-extended count
        // equals 16; the count is not reset here.
        c.V0 = pm.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 0x1u;
        pm.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            pm.WriteU16(c.S1 + 60, (ushort)c.V0);
        }
        // A nonzero byte at +72 ends the orb. If the halfword at 0x80070000+12150 is zero, it
        // becomes 1 and the halfword two bytes after it gets 8; either way the entity is
        // destroyed.
        c.V0 = pm.ReadU8(c.S1 + 72);
        if (c.V0 == 0u)
        {
            goto branch_140;
        }
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 12150;
        c.V0 = pm.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            pm.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 0x8u;
            c.At = 0x80070000u;
            pm.WriteU16(c.At + 12152, (ushort)c.V0);
        }
    // Destruction is shared by a failed setup and by the +72 path.
    branch_102:;
        c.A0 = c.S1;
        c.RA = 0x801D4BD0u;
        DestroyEntity_no4(c, m);
        goto branch_75;
    branch_140:;
        // While signed +26 is below 0x100, +28 grows by 0x10 and +26 is set to the new +28, so +26
        // follows +28 rather than its own old value; +28 = 0x40 makes both 0x50.
        c.V0 = (uint)(short)pm.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = pm.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 0x10u;
            pm.WriteU16(c.S1 + 28, (ushort)c.V0);
            pm.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        // The turn rate +126 rises by 2 up to 0x200 and the speed +128 by 4 up to 0x800, both with
        // unsigned tests. From setup values of 0 and 0x400, each reaches its cap after 256 ticks.
        c.V0 = pm.ReadU16(c.S1 + 126);
        c.V0 = (uint)(c.V0 < 0x200u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = pm.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 0x2u;
            pm.WriteU16(c.S1 + 126, (ushort)c.V0);
        }
        c.V0 = pm.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 < 0x800u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = pm.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 0x4u;
            pm.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 13272;
        c.A0 = c.S1;
        c.RA = 0x801D4C58u;
        // Re-aims every tick: GetNormalizedAngle_no4 gets the turn rate, the current angle and the
        // fresh target angle, and its result becomes the new angle at +124.
        GetAngleBetweenEntities_no4(c, m);
        c.A0 = pm.ReadU16(c.S1 + 126);
        c.A1 = pm.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xFFFFu;
        c.RA = 0x801D4C68u;
        GetNormalizedAngle_no4(c, m);
        c.A1 = pm.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xFFFFu;
        pm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 0x801D4C78u;
        // A0 carries the new angle and A1 the speed at +128; MoveEntity_no4 then moves the entity.
        UnkEntityFunc0_no4(c, m);
        c.A0 = c.S1;
        c.RA = 0x801D4C80u;
        MoveEntity_no4(c, m);
        // S0 is set to the record base, 0x80080000+28652 + 52*index, before AnimateEntity_no4
        // runs, and the writes below rely on it still holding that address afterwards.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 9332;
        c.V1 = pm.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801D4CB4u;
        AnimateEntity_no4(c, m);
        c.V0 = 0x18u;
        pm.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 0x194u;
        pm.WriteU16(c.S0 + 14, (ushort)c.V0);
        // Picks an eight-halfword group in the table at 0x80180000+9236 from the halfword n at
        // +86, at byte offset ((n*8-8)&0xFFFF)*2. So n=1 uses the first group and n=3 starts 32
        // bytes in.
        c.V0 = pm.ReadU16(c.S1 + 86);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 9236;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 0x8u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The first two slots offset the entity's x (+2) and y (+6) into record +32/+8 and
        // +22/+10. The next two offset those results again into +44/+20 and +46/+34.
        c.V1 = pm.ReadU16(c.S1 + 2);
        c.A0 = pm.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 + c.A0;
        pm.WriteU16(c.S0 + 32, (ushort)c.V1);
        pm.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = pm.ReadU16(c.S1 + 6);
        c.A0 = pm.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 + c.A0;
        pm.WriteU16(c.S0 + 22, (ushort)c.V1);
        pm.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = pm.ReadU16(c.S0 + 8);
        c.A0 = pm.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 + c.A0;
        pm.WriteU16(c.S0 + 44, (ushort)c.V1);
        pm.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = pm.ReadU16(c.S0 + 10);
        c.A0 = pm.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 + c.A0;
        pm.WriteU16(c.S0 + 46, (ushort)c.V1);
        pm.WriteU16(c.S0 + 34, (ushort)c.V1);
        // The last four slots are read one byte each, at the start of each slot, and every byte is
        // copied into two record bytes.
        c.V1 = pm.ReadU8(c.V0);
        c.V0 = c.V0 + 0x2u;
        pm.WriteU8(c.S0 + 36, (byte)c.V1);
        pm.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = pm.ReadU8(c.V0);
        c.V0 = c.V0 + 0x2u;
        pm.WriteU8(c.S0 + 25, (byte)c.V1);
        pm.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V1 = pm.ReadU8(c.V0);
        pm.WriteU8(c.S0 + 48, (byte)c.V1);
        pm.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = pm.ReadU8(c.V0 + 0x2u);
        pm.WriteU8(c.S0 + 49, (byte)c.V0);
        pm.WriteU8(c.S0 + 37, (byte)c.V0);
        // Copies the entity's +36 to record +38 and clears record +50, the halfword that setup set
        // to 8.
        c.V0 = pm.ReadU16(c.S1 + 36);
        pm.WriteU16(c.S0 + 38, (ushort)c.V0);
        pm.WriteU16(c.S0 + 50, 0);
    branch_75:;
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Step 0 fills twelve consecutive records as particles and gives the entity a drift; step 1
    /// counts down the life at +124, moves the entity and steps the particles; any other step
    /// returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_no4(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // The 40-byte frame saves S0 to S4 and RA, and branch_234 restores them on every exit.
        c.SP -= 40u;
        pm.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 36u, c.RA);
        pm.WriteU32(c.SP + 32u, c.S4);
        pm.WriteU32(c.SP + 28u, c.S3);
        pm.WriteU32(c.SP + 24u, c.S2);
        pm.WriteU32(c.SP + 16u, c.S0);
        c.V1 = pm.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                goto branch_234;
            }
            goto execute_branch_else_16;
        }
        // Calls the routine at the word 0x80040000-14368 with A0=0x11 and A1=0xC; a result of -1
        // destroys the entity through branch_5.
        c.A0 = 0x11u;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14368u);
        c.A1 = 0xCu;
        c.RA = 0x801D4E04u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S2 == c.V0)
        {
            goto branch_5;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2968;
        c.S3 = 0x300u;
        c.RA = 0x801D4E28u;
        InitializeEntity_no4(c, m);
        // S0 points 50 bytes into the first record, and every particle field below is a negative
        // offset from it; for example, S0-42 is record +8.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 28702;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        pm.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 0xCu;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // S4 keeps +48, which chooses the angle range and the sign of the drift. S3 starts at
        // 0x300 and drops by 64 per particle; S2 counts the twelve passes.
        c.S4 = pm.ReadU16(c.S1 + 48);
        c.V0 = 0x1u;
        // Sets +60 to 1 so step 1 moves the entity, and gives it a life of 0x30 ticks at +124.
        pm.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 0x30u;
        pm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 0x8u;
        pm.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 0xC0u;
        pm.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = pm.ReadU32(c.S1 + 52);
        c.V1 = 0x800000u;
        pm.WriteU16(c.S1 + 84, 0);
        pm.WriteU8(c.S1 + 70, 0);
        c.V0 = c.V0 | c.V1;
        pm.WriteU32(c.S1 + 52, c.V0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 0x801D4E94u;
            Random_no4(c, m);
            c.V0 = c.V0 & 0x7u;
            // Each particle starts at the entity's x and y plus (rand&7)-5, an offset of -5 to +2.
            // The words at record +16 and +20 are zeroed, and bytes +12 and +13 are set to 4.
            c.V1 = pm.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 0x5u;
            c.V1 = c.V1 + c.V0;
            pm.WriteU16(c.S0 - 42, (ushort)c.V1);
            c.RA = 0x801D4EACu;
            Random_no4(c, m);
            c.V1 = 0x4u;
            c.V0 = c.V0 & 0x7u;
            c.A0 = pm.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 0x5u;
            pm.WriteU32(c.S0 - 34, 0u);
            pm.WriteU32(c.S0 - 30, 0u);
            pm.WriteU8(c.S0 - 38, (byte)c.V1);
            pm.WriteU8(c.S0 - 37, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // Random_no4 is called on both branches before the angle is formed, because its value
            // feeds the speed. With S4 nonzero the angle is 0xCC0+S3, running 0xFC0, 0xF80 down to
            // 0xD00; with S4 zero it is 0xB40-S3, running 0x840 up to 0xB00.
            if (c.S4 == 0u)
            {
                pm.WriteU16(c.S0 - 40, (ushort)c.A0);
            }
            else
            {
                pm.WriteU16(c.S0 - 40, (ushort)c.A0);
                c.RA = 0x801D4EE0u;
                Random_no4(c, m);
                c.A0 = c.S3 + 3264;
                goto execute_branch_else;
            }
            c.RA = 0x801D4EF0u;
            Random_no4(c, m);
            c.A0 = 0xB40u;
            c.A0 = c.A0 - c.S3;
        execute_branch_else:;
            // The speed is (rand&0xF)*16+384, so 384 to 624 in steps of 16.
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384;
            c.RA = 0x801D4F08u;
            UnkEntityFunc0_no4(c, m);
            // Copies the entity's words at +8 and +12, read after the UnkEntityFunc0_no4 call,
            // into record +24 and +28.
            c.V0 = pm.ReadU32(c.S1 + 8);
            pm.WriteU32(c.S0 - 26, c.V0);
            c.V0 = pm.ReadU32(c.S1 + 12);
            c.A0 = pm.ReadU32(c.S0 - 26);
            // Adding 63 to a negative value before the arithmetic shift by 6 makes a signed
            // division by 64 rounded toward zero. Record +40 gets its negation, so -0x1000 gives
            // 0x40.
            if ((int)c.A0 >= 0)
            {
                pm.WriteU32(c.S0 - 22, c.V0);
            }
            else
            {
                pm.WriteU32(c.S0 - 22, c.V0);
                c.A0 = c.A0 + 63;
            }
            // Multiplying by 0x2AAAAAAB, keeping HI, shifting right 3 and subtracting the sign
            // word divides record +28 by 48 toward zero. Record +44 gets 0xC00 minus that, so
            // 0x30000 gives 0xC00-0x1000 = -0x400.
            c.V0 = 0x2AAA0000u;
            c.V1 = pm.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 0xAAABu;
            {
                long results = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)(results);
                c.HI = (uint)(results >> 32);
            }
            c.S3 = c.S3 - 64;
            c.S2 = c.S2 - 0x1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            pm.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 0xC00u;
            pm.WriteU32(c.S0 - 6, c.V0);
            // The countdown at record +32 and its reload value at +34 both get (rand&7)+7, which
            // is 7 to 14.
            c.RA = 0x801D4F70u;
            Random_no4(c, m);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 + 0x7u;
            pm.WriteU16(c.S0 - 16, (ushort)c.V0);
            pm.WriteU16(c.S0 - 18, (ushort)c.V0);
            // Sets record bytes +4 = 0x80, +6 = 0x10 and +5 = 0, halfword +50 = 2, and copies the
            // entity's +36 (0xC0) to record +38.
            c.V0 = 0x80u;
            pm.WriteU8(c.S0 - 46, (byte)c.V0);
            c.V0 = 0x10u;
            pm.WriteU8(c.S0 - 44, (byte)c.V0);
            pm.WriteU8(c.S0 - 45, 0);
            c.V1 = pm.ReadU16(c.S1 + 36);
            c.V0 = 0x2u;
            pm.WriteU16(c.S0, (ushort)c.V0);
            // S0 moves on by 52 bytes only when another pass follows.
            if (c.S2 == 0u)
            {
                pm.WriteU16(c.S0 - 12, (ushort)c.V1);
                break;
            }
            pm.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 = c.S0 + 52;
        }
        // With S4 nonzero, +8 becomes 0x14000 and +128 becomes -0x200; otherwise they are -0x14000
        // and 0x200. Step 1 adds +128 to +8, which moves +8 toward zero; +12 is cleared either
        // way.
        if (c.S4 == 0u)
        {
            c.V0 = 0x10000u;
        }
        else
        {
            c.V0 = 0x10000u;
            c.V0 = c.V0 | 0x4000u;
            pm.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0xFFFFFE00u;
            goto branch_133;
        }
        c.V0 = 0xFFFE0000u;
        c.V0 = c.V0 | 0xC000u;
        pm.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 0x200u;
    branch_133:;
        pm.WriteU32(c.S1 + 128, c.V0);
        pm.WriteU32(c.S1 + 12, 0u);
        goto branch_234;
    execute_branch_else_16:;
        // Step 1 decrements the life at +124. When its low 16 bits reach zero, on the 48th pass
        // after setup, the entity is destroyed.
        c.V0 = pm.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 0x1u;
        pm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != 0u)
        {
            goto branch_150;
        }
    branch_5:;
        c.A0 = c.S1;
        c.RA = 0x801D5008u;
        DestroyEntity_no4(c, m);
        goto branch_234;
    branch_150:;
        // The entity moves only while +60 is set and bit 0x2000000 of the word at 0x80070000+12076
        // is set. If +60 is set but that bit is clear, +60 is cleared and only the particles move.
        c.V0 = pm.ReadU16(c.S1 + 60);
        if (c.V0 == 0u)
        {
            c.V1 = 0x2000000u;
        }
        else
        {
            c.V1 = 0x2000000u;
            c.V0 = 0x80070000u;
            c.V0 = pm.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // Adds +128 to +8, then calls MoveEntity_no4. The x at +2 before and after gives
                // the distance moved, made absolute on its low 16 bits: 100 then 97 gives 3, and
                // 97 then 100 gives -3, which becomes 3.
                c.V0 = pm.ReadU32(c.S1 + 8);
                c.V1 = pm.ReadU32(c.S1 + 128);
                c.S0 = pm.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                pm.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801D5050u;
                MoveEntity_no4(c, m);
                c.V0 = pm.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                // While +124 is above 16, the distances add up in +126, and bytes +70 and +71
                // become +126/2 and +126/4+8; +126 = 40 gives 20 and 18. Once +124 is 16 or less,
                // +60 is cleared instead.
                c.V0 = pm.ReadU16(c.S1 + 124);
                c.V0 = (uint)((c.V0 < 0x11u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    pm.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S1 + 126);
                    c.V1 = pm.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 0x1;
                    c.V1 = c.V1 >> 0x2;
                    c.V1 = c.V1 + 0x8u;
                    pm.WriteU8(c.S1 + 70, (byte)c.V0);
                    pm.WriteU8(c.S1 + 71, (byte)c.V1);
                }
                else
                {
                    pm.WriteU16(c.S1 + 60, 0);
                }
                // With byte +72 nonzero, a zero halfword at 0x80070000+12150 is set to 1, the
                // halfword after it gets 8, and the routine at 0x80040000-14236 is called with
                // A0=0x3C and A1=4. A nonzero return doubles 8 to 16. The word at 0x80070000+12080
                // is incremented whenever +72 is nonzero.
                c.V0 = pm.ReadU8(c.S1 + 72);
                if (c.V0 == 0u)
                {
                    goto branch_213;
                }
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 12150;
                c.V0 = pm.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x3Cu;
                }
                else
                {
                    c.A0 = 0x3Cu;
                    c.V0 = 0x1u;
                    pm.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 0x80040000u;
                    c.V1 = pm.ReadU32(c.V1 - 14236u);
                    c.V0 = 0x8u;
                    c.At = 0x80070000u;
                    pm.WriteU16(c.At + 12152, (ushort)c.V0);
                    c.A1 = 0x4u;
                    c.RA = 0x801D5100u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = pm.ReadU16(c.V0 + 12152);
                        c.V0 = c.V0 << 0x1;
                        c.At = 0x80070000u;
                        pm.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                }
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 12080;
                c.V0 = pm.ReadU32(c.V1);
                c.V0 = c.V0 + 0x1u;
                pm.WriteU32(c.V1, c.V0);
            }
            // Reached when the bit at 0x80070000+12076 is clear or after the +72 block. A zero +72
            // jumps past this line and leaves +60 as it was.
            pm.WriteU16(c.S1 + 60, 0);
        }
    branch_213:;
        // Steps all twelve records. A2 points at record +32 (28684 = 28652+32), so A2-24 is record
        // +8.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 28684;
        c.V1 = pm.ReadU32(c.S1 + 100);
        c.S2 = 0xCu;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Saves +8/+10 into +18/+22, adds +40 into +24 and +44 into +28, then the new +24 into
            // +16 and +28 into +20. The +8 and +10 halfwords are written back from their saved
            // copies, so they keep their values here.
            c.V0 = pm.ReadU16(c.A2 - 24);
            c.V1 = pm.ReadU16(c.A2 - 22);
            c.A0 = pm.ReadU32(c.A2 + 8);
            c.A1 = pm.ReadU32(c.A2 + 12);
            pm.WriteU16(c.A2 - 14, (ushort)c.V0);
            c.V0 = pm.ReadU32(c.A2 - 8);
            pm.WriteU16(c.A2 - 10, (ushort)c.V1);
            c.V1 = pm.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            pm.WriteU32(c.A2 - 8, c.V0);
            c.V0 = pm.ReadU32(c.A2 - 16);
            c.A0 = pm.ReadU32(c.A2 - 8);
            c.V1 = c.V1 + c.A1;
            pm.WriteU32(c.A2 - 4, c.V1);
            c.V1 = pm.ReadU32(c.A2 - 12);
            c.A1 = pm.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            pm.WriteU32(c.A2 - 16, c.V0);
            c.A0 = pm.ReadU16(c.A2 - 14);
            c.V0 = pm.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            pm.WriteU32(c.A2 - 12, c.V1);
            c.V1 = pm.ReadU16(c.A2 - 10);
            // The countdown at +32 drops by one. At zero, while byte +12 is nonzero, +12 and +13
            // drop by one and +32 reloads from +34; when the new +12 is even, +8 and +10 each grow
            // by 1. From 4, growth comes at 2 and 0. Once +12 is zero, +32 is not reloaded and
            // wraps to 0xFFFF on the next pass.
            c.V0 = c.V0 - 0x1u;
            pm.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            pm.WriteU16(c.A2 - 24, (ushort)c.A0);
            if (c.V0 != 0u)
            {
                pm.WriteU16(c.A2 - 22, (ushort)c.V1);
            }
            else
            {
                pm.WriteU16(c.A2 - 22, (ushort)c.V1);
                c.V0 = pm.ReadU8(c.A2 - 20);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU8(c.A2 - 19);
                    c.V1 = pm.ReadU8(c.A2 - 20);
                    c.V0 = c.V0 - 0x1u;
                    c.V1 = c.V1 + 0xFFu;
                    pm.WriteU8(c.A2 - 20, (byte)c.V1);
                    c.V1 = c.V1 & 0x1u;
                    if (c.V1 != 0u)
                    {
                        pm.WriteU8(c.A2 - 19, (byte)c.V0);
                    }
                    else
                    {
                        pm.WriteU8(c.A2 - 19, (byte)c.V0);
                        c.V0 = pm.ReadU16(c.A2 - 24);
                        c.V1 = pm.ReadU16(c.A2 - 22);
                        c.V0 = c.V0 + 0x1u;
                        c.V1 = c.V1 + 0x1u;
                        pm.WriteU16(c.A2 - 24, (ushort)c.V0);
                        pm.WriteU16(c.A2 - 22, (ushort)c.V1);
                    }
                    c.V0 = pm.ReadU16(c.A2 + 2);
                    pm.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 0x1u;
            if (c.S2 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 52;
        }
        c.A2 = c.A2 + 52;
    branch_234:;
        c.RA = pm.ReadU32(c.SP + 36);
        c.S4 = pm.ReadU32(c.SP + 32);
        c.S3 = pm.ReadU32(c.SP + 28);
        c.S2 = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Chooses the 20-byte entry at 0x80180000+9368 + 20*(+48), applies it when the step at +44 is
    /// zero, and animates on every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_no4(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.SP -= 32u;
        pm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 24u, c.RA);
        pm.WriteU32(c.SP + 20u, c.S1);
        c.V1 = pm.ReadU16(c.S0 + 48);
        c.A0 = pm.ReadU16(c.S0 + 44);
        // The index is multiplied by 20 as (4+1)*4; +48 = 3 gives offset 9428.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 9368;
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3040;
            c.RA = 0x801D52A4u;
            InitializeEntity_no4(c, m);
            // Copies entry halfwords +0, +2, +4 and +6 to the entity's +84, +36, +90 and +22, and
            // entry bytes +8 and +10 to +25 and +24.
            c.V0 = pm.ReadU16(c.S1);
            pm.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S1 + 2);
            pm.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S1 + 4);
            pm.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S1 + 6);
            pm.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 8);
            pm.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 10);
            pm.WriteU8(c.S0 + 24, (byte)c.V0);
            // A zero word at entry +12 leaves +52 unchanged.
            c.V0 = pm.ReadU32(c.S1 + 12);
            if (c.V0 != 0u)
            {
                pm.WriteU32(c.S0 + 52, c.V0);
            }
            // When +48 is 5 or more, the entity also gets 0x800 at +30 and bit 4 in byte +25,
            // which is set after the table byte was copied there.
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V0 = (uint)((c.V0 < 0x5u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 0x800u;
            }
            else
            {
                c.V1 = 0x800u;
                c.V0 = pm.ReadU8(c.S0 + 25);
                pm.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = c.V0 | 0x4u;
                pm.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }
        // Runs on every call, setup or not, with the pointer held in the entry's word at +16.
        c.A0 = pm.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801D5330u;
        AnimateEntity_no4(c, m);
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
