/*
 * Runs one frame of an entity whose data starts at the address passed in A0, picking a handler
 * from the 16-bit step value at +0x2C through a 20-word table of code addresses at 0x801B5880. The
 * handlers move the entity with 16.16 fixed-point velocities, query routines whose addresses are
 * read from 0x8003C7B8..0x8003C7C0, play sounds, spawn or destroy entities, and write a new step
 * value that selects the handler on the next call. Steps 9 and 11 also rebuild a ten-node chain of
 * quads with the geometry rotation and perspective routines, and share the frame that L_Epilogue
 * unwinds. The handlers from L_801D4030 on form a second group that drives movement through
 * SetStep_are, AnimateEntity_are and player-distance tests, uses the sub-step at +0x2E, and leaves
 * through L_ShortEpilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801D542C_are(CpuContext c, IMemory m)
	{
	    // The IMemory must really be a PSMemory, because a different implementation makes this
	    // cast throw InvalidCastException before any register is touched.
	    PSMemory psMemory = (PSMemory)m;
	    // The 0xC0-byte frame keeps RA and the callee-saved registers at 0x98..0xBC. The lower
	    // part is scratch: the probe result buffer at 0x10, vectors at 0x38 and 0x40, the
	    // translation at 0x48, the matrix at 0x58, projection outputs at 0x78..0x80, and two
	    // per-frame parameters at 0x88 and 0x90.
	    c.SP -= 0xC0;
	    psMemory.WriteU32(c.SP + 0x9C, c.S1);
	    // S1 holds the entity base for the whole call. Every field offset below is relative to it,
	    // including the negative offsets that reach memory before the entity.
	    c.S1 = c.A0;
	    psMemory.WriteU32(c.SP + 0xBC, c.RA);
	    psMemory.WriteU32(c.SP + 0xB8, c.FP);
	    psMemory.WriteU32(c.SP + 0xB4, c.S7);
	    psMemory.WriteU32(c.SP + 0xB0, c.S6);
	    psMemory.WriteU32(c.SP + 0xAC, c.S5);
	    psMemory.WriteU32(c.SP + 0xA8, c.S4);
	    psMemory.WriteU32(c.SP + 0xA4, c.S3);
	    psMemory.WriteU32(c.SP + 0xA0, c.S2);
	    psMemory.WriteU32(c.SP + 0x98, c.S0);
	    // Before any handler runs, +0x14 is refreshed from the halfword at S1-0x398 and +0x330 is
	    // set to 1, so every step sees these values already updated.
	    c.V0 = psMemory.ReadU16(c.S1 - 0x398);
	    c.A0 = psMemory.ReadU16(c.S1 + 0x2C);
	    c.V1 = 1;
	    psMemory.WriteU16(c.S1 + 0x330, (ushort)c.V1);
	    psMemory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
	    // The step must be below 20 to index the table. Step 3, for example, reads the word at
	    // 0x801B5880+12. Steps of 20 or more skip the table and land on the shared tail at
	    // L_801D3B0C, which only does work for steps 9 and 11.
	    c.V0 = (uint)(c.A0 < 20 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = c.A0 << 2;
	    }
	    else
	    {
	    c.V0 = c.A0 << 2;
	    c.At = 0x801B0000;
	    c.At += c.V0;
	    c.V0 = psMemory.ReadU32(c.At + 0x5880);
	    // Each table word is a code address. Known addresses jump to the labels below; any other
	    // address is handed to Dispatcher.Call, and the method returns at once without passing
	    // through an epilogue.
	    switch (c.V0)
	    {
	        case 0x801D33A8: goto L_801D33A8;
	        case 0x801D34E0: goto L_801D34E0;
	        case 0x801D34F8: goto L_801D34F8;
	        case 0x801D353C: goto L_801D353C;
	        case 0x801D3638: goto L_801D3638;
	        case 0x801D3734: goto L_801D3734;
	        case 0x801D37F0: goto L_801D37F0;
	        case 0x801D3800: goto L_801D3800;
	        case 0x801D3878: goto L_801D3878;
	        case 0x801D388C: goto L_801D388C;
	        case 0x801D38BC: goto L_801D38BC;
	        case 0x801D3AA4: goto L_801D3AA4;
	        case 0x801D3B0C: goto L_801D3B0C;
	        case 0x801D4030: goto L_801D4030;
	        case 0x801D405C: goto L_801D405C;
	        case 0x801D4088: goto L_801D4088;
	        case 0x801D40C8: goto L_801D40C8;
	        case 0x801D4120: goto L_801D4120;
	        case 0x801D43BC: goto L_801D43BC;
	        case 0x801D4434: goto L_801D4434;
	        case 0x801D44E4: goto L_801D44E4;
	        case 0x801D453C: goto L_801D453C;
	        case 0x801D46C8: goto L_801D46C8;
	        case 0x801D487C: goto L_801D487C;
	        case 0x801D48B4: goto L_801D48B4;
	        case 0x801D498C: goto L_801D498C;
	        default:
	            Dispatcher.Call(c, m, c.V0);
	            return;
	    }
	// Setup handler. It initialises the entity from the data at 0x80180C54, sets +0x56 to 7, +0x24
	// to 0xB4 and bit 0x4 of the byte at +0x19. It then calls the routine stored at 0x8003C7B8
	// with A0=4 and A1=10 to obtain an index.
	L_801D33A8:
	    c.A0 = 0x80180000;
	    c.A0 += 0xC54;
	    c.RA = 0x801D33B8;
	    InitializeEntity_are(c, m);
	    c.A0 = 4;
	    c.V0 = 7;
	    psMemory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
	    c.V0 = psMemory.ReadU8(c.S1 + 0x19);
	    c.V1 = 0xB4;
	    psMemory.WriteU16(c.S1 + 0x24, (ushort)c.V1);
	    c.V0 |= 0x4;
	    psMemory.WriteU8(c.S1 + 0x19, (byte)c.V0);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3848);
	    c.A1 = 0xA;
	    c.RA = 0x801D33EC;
	    Dispatcher.Call(c, m, c.V0);
	    // The result is sign-extended from 16 bits. The value 0xFFFF therefore compares equal to
	    // -1, and in that case the entity destroys itself and the frame ends.
	    c.V0 <<= 16;
	    c.A0 = (uint)((int)c.V0 >> 16);
	    c.V0 = 0xFFFFFFFFu;
	    if (c.A0 != c.V0)
	    {
	        c.V0 = c.A0 << 1;
	    }
	    else
	    {
	    c.V0 = c.A0 << 1;
	    c.A0 = c.S1;
	    c.RA = 0x801D3408;
	    DestroyEntity_are(c, m);
	    goto L_Epilogue;
	    }
	    // This computes index*0x34 as ((i*2+i)*4+i)*4 and adds 0x80086FEC. For index 2 that is
	    // ((4+2)*4+2)*4 = 104, giving 0x80087054.
	    c.V0 += c.A0;
	    c.V0 <<= 2;
	    c.V0 += c.A0;
	    c.V0 <<= 2;
	    c.V1 = 0x80080000; // 2148007936
	    c.V1 += 0x6FEC;
	    c.S0 = c.V0 + c.V1;
	    // The index goes to +0x64 and the element address to +0x7C, the head that the draw loop
	    // walks later. Bit 0x800000 of the word at +0x34 is set on both branches; a zero element
	    // address skips the list fill.
	    c.V0 = psMemory.ReadU32(c.S1 + 0x34);
	    c.V1 = 0x800000u;
	    psMemory.WriteU32(c.S1 + 0x64, c.A0);
	    psMemory.WriteU32(c.S1 + 0x7C, c.S0);
	    c.V0 |= c.V1;
	    if (c.S0 == 0)
	    {
	    psMemory.WriteU32(c.S1 + 0x34, c.V0);
	    goto L_801D3B0C;
	    }
	    psMemory.WriteU32(c.S1 + 0x34, c.V0);
	    // These are fixed values written into every node, loaded once before the loop so each pass
	    // only stores them.
	    c.T4 = 0x13;
	    c.T3 = 0x227;
	    c.T1 = 0x68;
	    c.T0 = 0x6E;
	    c.A3 = 0x48;
	    c.A2 = 0x4E;
	    c.T2 = 0x80;
	    psMemory.WriteU16(c.S0 + 0x1A, (ushort)c.T4);
	    // The loop walks a singly linked list whose next pointer is each node's first word,
	    // starting at the element address, and ends when that pointer is zero. Every node gets the
	    // same constants, and +0x1A is written just before each pass.
	    while (true)
	    {
	        Interrupts.Poll(c, m);
	    psMemory.WriteU16(c.S0 + 0x0E, (ushort)c.T3);
	    psMemory.WriteU8(c.S0 + 0x24, (byte)c.T1);
	    psMemory.WriteU8(c.S0 + 0x0C, (byte)c.T1);
	    psMemory.WriteU8(c.S0 + 0x30, (byte)c.T0);
	    psMemory.WriteU8(c.S0 + 0x18, (byte)c.T0);
	    psMemory.WriteU8(c.S0 + 0x19, (byte)c.A3);
	    psMemory.WriteU8(c.S0 + 0x0D, (byte)c.A3);
	    psMemory.WriteU8(c.S0 + 0x31, (byte)c.A2);
	    psMemory.WriteU8(c.S0 + 0x25, (byte)c.A2);
	    psMemory.WriteU8(c.S0 + 0x1F, (byte)0);
	    // The entity's X at +0x02 goes into node +0x08. The whole 32-bit word at +0x08 (that X
	    // plus +0x0A) is then copied to +0x14, +0x20 and +0x2C, so all four coordinate pairs start
	    // at the same point.
	    c.V1 = psMemory.ReadU16(c.S1 + 0x02);
	    c.V0 = 0xB6;
	    psMemory.WriteU16(c.S0 + 0x0A, (ushort)c.T2);
	    psMemory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
	    psMemory.WriteU16(c.S0 + 0x08, (ushort)c.V1);
	    c.V1 = psMemory.ReadU32(c.S0 + 0x08);
	    c.A0 = psMemory.ReadU32(c.S0 + 0x08);
	    c.A1 = psMemory.ReadU32(c.S0 + 0x08);
	    c.V0 = 2u;
	    psMemory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
	    psMemory.WriteU32(c.S0 + 0x14, c.V1);
	    psMemory.WriteU32(c.S0 + 0x20, c.A0);
	    psMemory.WriteU32(c.S0 + 0x2C, c.A1);
	    // +0xA0 is overwritten on every pass, so after the walk it holds the last node visited.
	    // The launch handler reads its position from there.
	    psMemory.WriteU32(c.S1 + 0xA0, c.S0);
	    c.S0 = psMemory.ReadU32(c.S0);
	    if (c.S0 == 0)
	    {
	        goto L_801D3B0C;
	    }
	    psMemory.WriteU16(c.S0 + 0x1A, (ushort)c.T4);
	    }
	// This handler and the next call func_us_801D4E30_are first, then the routine at 0x801D2DA8
	// with an amount in A0. Here both amounts are 0x100.
	L_801D34E0:
	    c.RA = 0x801D34E8;
	    func_us_801D4E30_are(c, m);
	    c.A0 = 0x100;
	    c.RA = 0x801D34F0;
	    Dispatcher.Call(c, m, 0x801D2DA8u);
	    c.A0 = 0x100;
	    goto L_801D3514;
	// Same as the handler above with func_us_801D5250_are added, 0x800 passed to the routine at
	// 0x801D2DA8 and 0x200 set up for the shared tail.
	L_801D34F8:
	    c.RA = 0x801D3500;
	    func_us_801D4E30_are(c, m);
	    c.RA = 0x801D3508;
	    func_us_801D5250_are(c, m);
	    c.A0 = 0x800;
	    c.RA = 0x801D3510;
	    Dispatcher.Call(c, m, 0x801D2DA8u);
	    c.A0 = 0x200;
	// Shared tail of the two handlers above. A0 still holds the amount chosen by the entering
	// handler (0x100 or 0x200), and func_us_801D5074_are consumes it before the three fixed calls.
	L_801D3514:
	    c.RA = 0x801D351C;
	    func_us_801D5074_are(c, m);
	    c.RA = 0x801D3524;
	    func_us_801D5250_are(c, m);
	    c.RA = 0x801D352C;
	    func_us_801D51EC_are(c, m);
	    c.RA = 0x801D3534;
	    func_us_801D5384_are(c, m);
	    goto L_Epilogue;
	// Launch handler. S2 points at +0x2F0, where +0x2F0/+0x2F4 are 16.16 X and Y positions
	// (integer halves at +0x2F2/+0x2F6) and +0x2F8/+0x2FC are the matching velocities, as the next
	// handler's integration shows.
	L_801D353C:
	    c.S2 = c.S1 + 0x2F0;
	    c.RA = 0x801D3544;
	    func_us_801D4E30_are(c, m);
	    c.RA = 0x801D354C;
	    func_us_801D4FCC_are(c, m);
	    c.RA = 0x801D3554;
	    func_us_801D5250_are(c, m);
	    c.A2 = c.SP + 0x10;
	    c.A3 = 0;
	    // The routine at 0x8003C7BC is queried at the last chain node's X and Y+10, with the
	    // result buffer at SP+0x10. Bit 0 of the first result word picks the branch, and the word
	    // at SP+0x28 is added to Y on a hit.
	    c.S0 = psMemory.ReadU32(c.S1 + 0xA0);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3844);
	    c.S5 = (uint)(short)psMemory.ReadU16(c.S0 + 0x08);
	    c.S4 = (uint)(short)psMemory.ReadU16(c.S0 + 0x0A);
	    c.A0 = c.S5;
	    c.A1 = c.S4 + 0xA;
	    c.RA = 0x801D357C;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = psMemory.ReadU32(c.SP + 0x10);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        c.V1 = 0xFFFC0000u;
	    }
	    else
	    {
	    // On a hit, Y velocity becomes 0xFFFC0000 (-4.0) and X velocity becomes -0x6000 (-0.375)
	    // when +0x14 is nonzero or +0x6000 when it is zero. Y is adjusted by the probe offset and
	    // the bounce counter at +0x9C is cleared.
	    c.V1 = 0xFFFC0000u;
	    c.V0 = psMemory.ReadU32(c.SP + 0x28);
	    psMemory.WriteU32(c.S1 + 0x2FC, c.V1);
	    c.V1 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V1 == 0)
	    {
	        c.S4 += c.V0;
	    }
	    else
	    {
	    c.S4 += c.V0;
	    c.V0 = 0xFFFFA000u;
	    goto L_StoreVelocityX;
	    }
	    c.V0 = 0x6000;
	    L_StoreVelocityX:
	    psMemory.WriteU32(c.S1 + 0x2F8, c.V0);
	    // This plays sound 0x761, calls the routine stored at 0x8003C7C0 with 1, and moves to step
	    // 13.
	    c.A0 = 0x761;
	    psMemory.WriteU8(c.S1 + 0x9C, (byte)0);
	    c.RA = 0x801D35C4;
	    PlaySfxPositional_are(c, m);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3840);
	    c.A0 = 1;
	    c.RA = 0x801D35D8;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = 0xD;
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	    goto L_StorePosition;
	    }
	    // Without a hit, the halfword at +0x84 turns by 0x80 each frame, upward when +0x14 is
	    // nonzero and downward when it is zero. For example, 0x400 becomes 0x480 or 0x380.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 != 0)
	    {
	        c.V0 = psMemory.ReadU16(c.S1 + 0x84);
	        c.V0 += 0x80;
	    }
	    else
	    {
	    c.V0 = psMemory.ReadU16(c.S1 + 0x84);
	    c.V0 -= 0x80;
	    }
	    psMemory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
	    // Both branches store the probed X and Y into the integer halves of the sub-block. +0x330
	    // gets the halfword at offset 0xF56 of the structure pointed to by the word at 0x8003C808.
	    L_StorePosition:
	    psMemory.WriteU16(c.S2 + 0x02, (ushort)c.S5);
	    psMemory.WriteU16(c.S2 + 0x06, (ushort)c.S4);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x37F8);
	    c.V0 = psMemory.ReadU16(c.V0 + 0xF56);
	    psMemory.WriteU16(c.S2 + 0x40, (ushort)c.V0);
	    c.RA = 0x801D3630;
	    func_us_801D51EC_are(c, m);
	    goto L_Epilogue;
	// Airborne handler. X advances by its velocity, and Y advances by the old Y velocity; only
	// afterwards does that velocity gain 0x4000 (0.25). The new position is then probed at Y+10
	// exactly as in the launch handler.
	L_801D3638:
	    c.A2 = c.SP + 0x10;
	    c.A3 = 0;
	    c.V0 = psMemory.ReadU32(c.S1 + 0x2F0);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x2F8);
	    c.A1 = psMemory.ReadU32(c.S1 + 0x2FC);
	    c.V0 += c.V1;
	    psMemory.WriteU32(c.S1 + 0x2F0, c.V0);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.S1 + 0x2F2);
	    c.V0 = psMemory.ReadU32(c.S1 + 0x2F4);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x2FC);
	    c.V0 += c.A1;
	    psMemory.WriteU32(c.S1 + 0x2F4, c.V0);
	    c.A1 = (uint)(short)psMemory.ReadU16(c.S1 + 0x2F6);
	    c.V1 += 0x4000;
	    psMemory.WriteU32(c.S1 + 0x2FC, c.V1);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3844);
	    c.A1 += 0xA;
	    c.RA = 0x801D3688;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = psMemory.ReadU32(c.SP + 0x10);
	    c.V0 &= 0x1;
	    // On a hit, sound 0x761 plays and Y is snapped by the probe offset. What follows depends
	    // on whether a bounce has already happened, as counted in the byte at +0x9C.
	    if (c.V0 != 0)
	    {
	    c.A0 = 0x761;
	    c.RA = 0x801D36A4;
	    PlaySfxPositional_are(c, m);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2F6);
	    c.V1 = psMemory.ReadU16(c.SP + 0x28);
	    c.A0 = psMemory.ReadU8(c.S1 + 0x9C);
	    c.V0 += c.V1;
	    if (c.A0 != 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x2F6, (ushort)c.V0);
	    }
	    else
	    {
	    // First bounce: Y velocity is negated and halved with rounding toward zero, because adding
	    // the sign bit before the arithmetic shift corrects the floor. For example, 0x30000 (3.0)
	    // becomes -0x18000 (-1.5). The counter then becomes 1.
	    psMemory.WriteU16(c.S1 + 0x2F6, (ushort)c.V0);
	    c.V0 = psMemory.ReadU8(c.S1 + 0x9C);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x2FC);
	    c.V0 += 1;
	    c.V1 = 0 - c.V1;
	    c.A0 = c.V1 >> 31;
	    c.V1 += c.A0;
	    c.V1 = (uint)((int)c.V1 >> 1);
	    psMemory.WriteU32(c.S1 + 0x2FC, c.V1);
	    psMemory.WriteU8(c.S1 + 0x9C, (byte)c.V0);
	    goto L_AfterBounce;
	    }
	    // A second hit ends the motion. Step 14 is written both here and at S1-0x380, S1-0x37E is
	    // cleared and the bounce counter is reset.
	    c.V0 = 0xE;
	    psMemory.WriteU16(c.S1 - 0x37E, (ushort)0);
	    psMemory.WriteU16(c.S1 - 0x380, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	    psMemory.WriteU8(c.S1 + 0x9C, (byte)0);
	    }
	    L_AfterBounce:
	    c.RA = 0x801D3700;
	    func_us_801D4E30_are(c, m);
	    // The amount passed to func_us_801D5074_are is 0 before the first bounce and 0x180 after
	    // it.
	    c.V0 = psMemory.ReadU8(c.S1 + 0x9C);
	    if (c.V0 == 0)
	    {
	        c.A0 = 0;
	    }
	    else
	    {
	    c.A0 = 0;
	    c.A0 = 0x180;
	    }
	    c.RA = 0x801D371C;
	    func_us_801D5074_are(c, m);
	    c.RA = 0x801D3724;
	    func_us_801D5250_are(c, m);
	    c.RA = 0x801D372C;
	    func_us_801D51EC_are(c, m);
	    goto L_Epilogue;
	// When func_us_801D52E0_are returns nonzero, that value becomes +0x84 and func_us_801D4FCC_are
	// runs. The usual call chain then follows with 0x180 and 0x100.
	L_801D3734:
	    c.RA = 0x801D373C;
	    func_us_801D4E30_are(c, m);
	    c.RA = 0x801D3744;
	    func_us_801D52E0_are(c, m);
	    if (c.V0 != 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
	    c.RA = 0x801D3754;
	    func_us_801D4FCC_are(c, m);
	    }
	    c.A0 = 0x180;
	    c.RA = 0x801D375C;
	    Dispatcher.Call(c, m, 0x801D2DA8u);
	    c.A0 = 0x100;
	    c.RA = 0x801D3764;
	    func_us_801D5074_are(c, m);
	    c.RA = 0x801D376C;
	    func_us_801D5250_are(c, m);
	    c.RA = 0x801D3774;
	    func_us_801D51EC_are(c, m);
	    c.RA = 0x801D377C;
	    func_us_801D5384_are(c, m);
	    // A child is attempted only when the byte at +0x9C ANDed with the word at 0x8003C998 is
	    // zero. In that case +0x9C is incremented before the allocation.
	    c.V0 = psMemory.ReadU8(c.S1 + 0x9C);
	    c.V1 = 0x80040000;
	    c.V1 = psMemory.ReadU32(c.V1 - 0x3668);
	    c.V0 &= c.V1;
	    if (c.V0 != 0)
	    {
	        c.S2 = c.S1 + 0x2F0;
	    goto L_Epilogue;
	    }
	    c.S2 = c.S1 + 0x2F0;
	    // AllocEntity_are receives 0x8007D858 and that address plus 0x1780. A zero result means no
	    // child, and the frame ends.
	    c.A0 = 0x80080000; // 2148007936
	    c.A0 -= 0x27A8;
	    c.V0 = psMemory.ReadU8(c.S1 + 0x9C);
	    c.A1 = c.A0 + 0x1780;
	    c.V0 += 1;
	    psMemory.WriteU8(c.S1 + 0x9C, (byte)c.V0);
	    c.RA = 0x801D37B4;
	    AllocEntity_are(c, m);
	    c.S0 = c.V0;
	    if (c.S0 == 0)
	    {
	        c.A0 = 6;
	    goto L_Epilogue;
	    }
	    c.A0 = 6;
	    c.A1 = c.S2;
	    c.A2 = c.S0;
	    c.RA = 0x801D37CC;
	    CreateEntityFromEntity_are(c, m);
	    // The child is created as kind 6 from the sub-block. Its +0x30 is set to 0x10, its +0x24
	    // to the parent's +0x314 plus 2, and its Y at +0x06 is moved down by 10.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x314);
	    c.V1 = 0x10;
	    psMemory.WriteU16(c.S0 + 0x30, (ushort)c.V1);
	    c.V1 = psMemory.ReadU16(c.S0 + 0x06);
	    c.V0 += 0x2;
	    c.V1 += 0xA;
	    psMemory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
	    psMemory.WriteU16(c.S0 + 0x06, (ushort)c.V1);
	    goto L_Epilogue;
	// Sets Y velocity to 0xFFF40000 (-12.0) and step 0x11, then falls straight into that step's
	// handler.
	L_801D37F0:
	    c.V0 = 0xFFF40000u;
	    psMemory.WriteU32(c.S1 + 0x2FC, c.V0);
	    c.V0 = 0x11;
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	// Y advances by its velocity, which then gains 0x2000 (0.125) per frame, so the sub-block
	// rises and slows.
	L_801D3800:
	    c.V0 = psMemory.ReadU32(c.S1 + 0x2F4);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x2FC);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.S1 + 0x06);
	    c.V0 += c.V1;
	    psMemory.WriteU32(c.S1 + 0x2F4, c.V0);
	    c.V0 = psMemory.ReadU32(c.S1 + 0x2FC);
	    c.V1 = (uint)(short)psMemory.ReadU16(c.S1 + 0x2F6);
	    c.V0 += 0x2000;
	    psMemory.WriteU32(c.S1 + 0x2FC, c.V0);
	    // When the entity's own Y minus the sub-block's Y is 0x39 or more, the byte at S1-0x325 is
	    // set and the step becomes 0x12. For example, 200-140=60 advances, while 200-150=50 keeps
	    // rising.
	    c.V0 = c.A0 - c.V1;
	    c.V0 = (uint)((int)c.V0 < 0x39 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.V0 = 1;
	    }
	    else
	    {
	    c.V0 = 1;
	    psMemory.WriteU8(c.S1 - 0x325, (byte)c.V0);
	    c.V0 = 0x12;
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	    }
	    // func_us_801D5074_are is called twice with 0 and the routine at 0x801D2DA8 with -0x400.
	    // The handler then continues into the draw tail, which does nothing unless the step is 9
	    // or 11.
	    c.RA = 0x801D3848;
	    func_us_801D4E30_are(c, m);
	    c.A0 = 0;
	    c.RA = 0x801D3850;
	    func_us_801D5074_are(c, m);
	    c.A0 = 0;
	    c.RA = 0x801D3858;
	    func_us_801D5074_are(c, m);
	    c.A0 = 0xFFFFFC00u;
	    c.RA = 0x801D3860;
	    Dispatcher.Call(c, m, 0x801D2DA8u);
	    c.RA = 0x801D3868;
	    func_us_801D51EC_are(c, m);
	    c.RA = 0x801D3870;
	    func_us_801D5384_are(c, m);
	    goto L_801D3B0C;
	// Sets +0x31C to 0x10, stops the Y velocity and selects step 0x13, whose handler follows
	// directly.
	L_801D3878:
	    c.V0 = 0x10;
	    psMemory.WriteU16(c.S1 + 0x31C, (ushort)c.V0);
	    c.V0 = 0x13;
	    psMemory.WriteU32(c.S1 + 0x2FC, 0u);
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	L_801D388C:
	    c.RA = 0x801D3894;
	    func_us_801D4E30_are(c, m);
	    c.A0 = 0x200;
	    c.RA = 0x801D389C;
	    func_us_801D5074_are(c, m);
	    c.A0 = 0;
	    c.RA = 0x801D38A4;
	    Dispatcher.Call(c, m, 0x801D2DA8u);
	    c.RA = 0x801D38AC;
	    func_us_801D5250_are(c, m);
	    c.RA = 0x801D38B4;
	    func_us_801D51EC_are(c, m);
	    goto L_801D3B0C;
	// On the first frame (sub-step 0) the angle fields are seeded: +0x88=-0x100, +0x82=0xC00,
	// +0x90=0x10, and +0x80/+0x8A/+0x8C are cleared. The sub-step then becomes 1.
	L_801D38BC:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 != 0)
	    {
	        c.S2 = c.S1 - 0x178;
	    }
	    else
	    {
	    c.S2 = c.S1 - 0x178;
	    c.V0 = 0xFFFFFF00u;
	    psMemory.WriteU16(c.S1 + 0x88, (ushort)c.V0);
	    c.V0 = 0xC00;
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V1 = 0x10;
	    psMemory.WriteU16(c.S1 + 0x8A, (ushort)0);
	    psMemory.WriteU16(c.S1 + 0x8C, (ushort)0);
	    psMemory.WriteU16(c.S1 + 0x80, (ushort)0);
	    psMemory.WriteU16(c.S1 + 0x90, (ushort)c.V1);
	    c.V0 += 1;
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    // Sound 0x6C7 plays when the latch byte at +0x9D is clear and S1-0xF6 has any of bits
	    // 0xF000. Those bits are then stripped and the latch is set. A set latch is simply
	    // cleared, so the test can fire again at most every other frame.
	    c.V0 = psMemory.ReadU8(c.S1 + 0x9D);
	    if (c.V0 == 0)
	    {
	        c.V0 = (uint)(short)psMemory.ReadU16(c.S1 - 0xF6);
	    c.V0 &= 0xF000;
	    if (c.V0 != 0)
	    {
	        c.A0 = 0x6C7;
	    c.RA = 0x801D3928;
	    PlaySfxPositional_are(c, m);
	    c.V0 = psMemory.ReadU16(c.S1 - 0xF6);
	    c.V1 = 1;
	    psMemory.WriteU8(c.S1 + 0x9D, (byte)c.V1);
	    c.V0 &= 0xFFF;
	    psMemory.WriteU16(c.S1 - 0xF6, (ushort)c.V0);
	    }
	    }
	    else
	    {
	    psMemory.WriteU8(c.S1 + 0x9D, (byte)0);
	    }
	    // +0x330 gets min(limit, v*limit>>8), where v is S1-0xF4 and limit is the halfword at
	    // 0xF56 of the 0x8003C808 structure. For example, v=0x200 and limit=0x100 give 0x200,
	    // which is capped to 0x100.
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x37F8);
	    c.V1 = (uint)(short)psMemory.ReadU16(c.S2 + 0x84);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.V0 + 0xF56);
	    var s_result_0 = (long)(int)c.V1 * (long)(int)c.A0;
	    c.LO = (uint)s_result_0;
	    c.HI = (uint)(s_result_0 >> 32);
	    c.V0 = c.LO;
	    c.V1 = (uint)((int)c.V0 >> 8);
	    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	    c.S2 = c.S1 - 0x178;
	    }
	    else
	    {
	    c.S2 = c.S1 - 0x178;
	    c.V1 = c.A0;
	    }
	    // +0x80 = v*8+0x100, capped at 0x400 by a signed 16-bit comparison. For example, v=0x40
	    // gives 0x300, while v=0x80 gives 0x500, which becomes 0x400.
	    c.V0 = (uint)(short)psMemory.ReadU16(c.S1 - 0xF4);
	    psMemory.WriteU16(c.S1 + 0x330, (ushort)c.V1);
	    c.V0 <<= 3;
	    c.V0 += 0x100;
	    psMemory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
	    c.V0 <<= 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = (uint)((int)c.V0 < 0x401 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0x400;
	    }
	    else
	    {
	    c.V0 = 0x400;
	    psMemory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
	    }
	    // SP+0x88 = v*32 capped at 0x1000. The draw loop uses it as a 12-bit fixed-point factor on
	    // +0x80, so 0x800 halves that angle at each node.
	    c.V0 = (uint)(short)psMemory.ReadU16(c.S1 - 0xF4);
	    c.V0 <<= 5;
	    psMemory.WriteU32(c.SP + 0x88, c.V0);
	    c.V0 = (uint)((int)c.V0 < 0x1001 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.V1 = 0x1000;
	    }
	    else
	    {
	    c.V1 = 0x1000;
	    c.T5 = 0x1000;
	    psMemory.WriteU32(c.SP + 0x88, c.T5);
	    }
	    // SP+0x90 = (0x1000 - 13*v) >> 4, floored at 0. For example, v=0x40 gives (4096-832)>>4 =
	    // 204, and from v=0x13B on the result is 0. +0x82 also takes S1-0xF6 here.
	    c.A0 = (uint)(short)psMemory.ReadU16(c.S1 - 0xF4);
	    c.V0 = c.A0 << 1;
	    c.V0 += c.A0;
	    c.V0 <<= 2;
	    c.V0 += c.A0;
	    c.V1 -= c.V0;
	    c.V0 = psMemory.ReadU16(c.S1 - 0xF6);
	    c.V1 = (uint)((int)c.V1 >> 4);
	    psMemory.WriteU32(c.SP + 0x90, c.V1);
	    if ((int)c.V1 >= 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    }
	    else
	    {
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    psMemory.WriteU32(c.SP + 0x90, 0u);
	    }
	    // When v is 0xA1 or more, +0x8C advances by +0x90 each frame. Once the new value leaves
	    // -0x100..0x100, the sign of +0x90 flips, so +0x8C swings back and forth.
	    c.V0 = (uint)((int)c.A0 < 0xA1 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = psMemory.ReadU16(c.S1 + 0x8C);
	    c.V1 = psMemory.ReadU16(c.S1 + 0x90);
	    c.V0 += c.V1;
	    c.V1 = c.V0 + 0x100;
	    c.V1 &= 0xFFFF;
	    c.V1 = (uint)(c.V1 < 0x201 ? 1 : 0);
	    if (c.V1 != 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
	    }
	    else
	    {
	    psMemory.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x90);
	    c.V0 = 0 - c.V0;
	    psMemory.WriteU16(c.S1 + 0x90, (ushort)c.V0);
	    }
	    }
	    // Continues only when the low 12 bits of +0x82 lie in 0xD01..0xEFF. The unsigned
	    // subtraction wraps smaller values into huge numbers, so a single comparison checks both
	    // ends of the range.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x82);
	    c.V0 &= 0xFFF;
	    c.V0 -= 0xD01;
	    c.V0 = (uint)(c.V0 < 0x1FF ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        goto L_801D3B0C;
	    }
	    // A trigger also needs S1-0xF4 above 0x100. S1-0xF6 and +0x8E then become the low 12 bits
	    // minus 0x1000, two sounds play, and step 11 is written both here and at S1-0x380 with
	    // their sub-fields cleared.
	    c.V0 = (uint)(short)psMemory.ReadU16(c.S2 + 0x84);
	    c.V0 = (uint)((int)c.V0 < 0x101 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.A0 = 0x60C;
	    goto L_801D3B0C;
	    }
	    c.A0 = 0x60C;
	    c.V0 = psMemory.ReadU16(c.S2 + 0x82);
	    c.V0 &= 0xFFF;
	    c.V0 -= 0x1000;
	    psMemory.WriteU16(c.S2 + 0x82, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 + 0x8E, (ushort)c.V0);
	    c.RA = 0x801D3A84;
	    PlaySfxPositional_are(c, m);
	    c.A0 = 0x75E;
	    c.RA = 0x801D3A8C;
	    PlaySfxPositional_are(c, m);
	    c.V0 = 0xB;
	    psMemory.WriteU16(c.S1 - 0x380, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 - 0x37E, (ushort)0);
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)0);
	    goto L_801D3B0C;
	// Clears +0x8C and S1-0xF2, sets S1-0xF4 to 0xF0 and limits S1-0xF6 to 0xE00. SP+0x90 becomes
	// 0x60 for the step-11 angle clamp.
	L_801D3AA4:
	    c.V0 = (uint)(short)psMemory.ReadU16(c.S1 - 0xF6);
	    c.V1 = 0xF0;
	    psMemory.WriteU16(c.S1 + 0x8C, (ushort)0);
	    psMemory.WriteU16(c.S1 - 0xF2, (ushort)0);
	    c.V0 = (uint)((int)c.V0 < 0xE01 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    psMemory.WriteU16(c.S1 - 0xF4, (ushort)c.V1);
	    }
	    else
	    {
	    psMemory.WriteU16(c.S1 - 0xF4, (ushort)c.V1);
	    c.V0 = 0xE00;
	    psMemory.WriteU16(c.S1 - 0xF6, (ushort)c.V0);
	    }
	    c.V0 = psMemory.ReadU16(c.S1 - 0xF6);
	    c.T5 = 0x60;
	    psMemory.WriteU32(c.SP + 0x90, c.T5);
	    psMemory.WriteU16(c.S1 + 0x8E, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    c.V0 <<= 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    // +0x8E keeps the full value while +0x82 is capped at 0x800. The draw loop then starts
	    // from the capped angle but decreases the uncapped one.
	    c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0x800;
	    }
	    else
	    {
	    c.V0 = 0x800;
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    }
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x37F8);
	    c.V0 = psMemory.ReadU16(c.V0 + 0xF56);
	    psMemory.WriteU16(c.S1 + 0x330, (ushort)c.V0);
	    }
	    // Shared tail. Only steps 9 and 11 draw the chain; any other step goes straight to the
	    // epilogue. S7 counts the nodes from 0.
	    L_801D3B0C:
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2C);
	    c.V0 = 9;
	    if (c.V1 == c.V0)
	    {
	        c.S7 = 0;
	    }
	    else
	    {
	    c.S7 = 0;
	    c.V0 = 0xB;
	    if (c.V1 != c.V0)
	    {
	        goto L_Epilogue;
	    }
	    }
	    // A projection distance of 0x400 and a screen offset at the entity's X/Y make the
	    // projected points land on screen around the entity.
	    c.A0 = 0x400;
	    c.RA = 0x801D3B30;
	    SoTN_main.SetGeomScreen(c, m);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.S1 + 0x02);
	    c.A1 = (uint)(short)psMemory.ReadU16(c.S1 + 0x06);
	    c.S2 = c.SP + 0x58;
	    c.RA = 0x801D3B40;
	    SoTN_main.SetGeomOffset(c, m);
	    // S6, S3 and FP start from +0x80, +0x82 and +0x8E, and S0 starts at the list head from
	    // +0x7C. These registers carry across iterations, so each node's angles are derived from
	    // the previous node's.
	    c.S6 = (uint)(short)psMemory.ReadU16(c.S1 + 0x80);
	    c.S3 = (uint)(short)psMemory.ReadU16(c.S1 + 0x82);
	    c.FP = (uint)(short)psMemory.ReadU16(c.S1 + 0x8E);
	    c.S0 = psMemory.ReadU32(c.S1 + 0x7C);
	    do
	    {
	        Interrupts.Poll(c, m);
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2C);
	    c.V0 = 9;
	    if (c.V1 == c.V0)
	    {
	        c.V0 = 0xB;
	    }
	    else
	    {
	    c.V0 = 0xB;
	    if (c.V1 != c.V0)
	    {
	        goto L_BuildMatrix;
	    }
	    goto L_ClampAngle;
	    }
	    // Step 9: S6 is multiplied by SP+0x88 and shifted right by 12, and S3 drops by SP+0x90.
	    // For example, S6=0x400 with a factor of 0x800 gives 0x200 for the next node.
	    c.T5 = psMemory.ReadU32(c.SP + 0x88);
	    var s_result_1 = (long)(int)c.S6 * (long)(int)c.T5;
	    c.LO = (uint)s_result_1;
	    c.HI = (uint)(s_result_1 >> 32);
	    c.T5 = psMemory.ReadU32(c.SP + 0x90);
	    c.S3 -= c.T5;
	    c.V0 = c.LO;
	    c.S6 = (uint)((int)c.V0 >> 12);
	    goto L_BuildMatrix;
	    // Step 11: S6 is fixed at 0x400 and FP drops by SP+0x90 each node, while S3 is that value
	    // capped at 0x800. For example, FP=0xE00 with a step of 0x60 gives FP=0xDA0 and S3=0x800.
	    L_ClampAngle:
	    c.T5 = psMemory.ReadU32(c.SP + 0x90);
	    c.S6 = 0x400;
	    c.S3 = c.FP - c.T5;
	    c.V0 = (uint)((int)c.S3 < 0x801 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.FP = c.S3;
	    }
	    else
	    {
	    c.FP = c.S3;
	    c.S3 = 0x800;
	    }
	    L_BuildMatrix:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x88);
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D60;
	    psMemory.WriteU16(c.SP + 0x40, (ushort)c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x8A);
	    c.A1 = c.S2;
	    psMemory.WriteU16(c.SP + 0x44, (ushort)c.S6);
	    c.V0 -= c.S3;
	    psMemory.WriteU16(c.SP + 0x42, (ushort)c.V0);
	    c.RA = 0x801D3BD8;
	    SoTN_main.RotMatrix(c, m);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.SP + 0x44);
	    c.A1 = c.S2;
	    c.RA = 0x801D3BE4;
	    SoTN_main.RotMatrixZ(c, m);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.SP + 0x42);
	    c.A1 = c.S2;
	    c.RA = 0x801D3BF0;
	    SoTN_main.RotMatrixY(c, m);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.SP + 0x40);
	    c.A1 = c.S2;
	    c.RA = 0x801D3BFC;
	    SoTN_main.RotMatrixX(c, m);
	    c.A0 = (uint)(short)psMemory.ReadU16(c.S1 + 0x8C);
	    c.A1 = c.S2;
	    c.RA = 0x801D3C08;
	    SoTN_main.RotMatrixZ(c, m);
	    // When +0x14 is zero, an extra Y rotation of 0x800 is applied, which is half a turn in
	    // 4096-unit angles, so the chain is mirrored.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 == 0)
	    {
	        c.A0 = 0x800;
	    c.A1 = c.S2;
	    c.RA = 0x801D3C24;
	    SoTN_main.RotMatrixY(c, m);
	    }
	    // The translation (0, 0, 0x400) places the chain at the projection distance set above. The
	    // matrix then becomes the current rotation and translation.
	    c.A0 = c.S2;
	    c.A1 = c.SP + 0x48;
	    c.V0 = 0x400;
	    psMemory.WriteU32(c.SP + 0x48, 0u);
	    psMemory.WriteU32(c.SP + 0x4C, 0u);
	    psMemory.WriteU32(c.SP + 0x50, c.V0);
	    c.RA = 0x801D3C40;
	    SoTN_main.TransMatrix(c, m);
	    c.A0 = c.S2;
	    c.RA = 0x801D3C48;
	    SoTN_main.SetRotMatrix(c, m);
	    c.A0 = c.S2;
	    c.RA = 0x801D3C50;
	    SoTN_main.SetTransMatrix(c, m);
	    // Node n is projected from the point (0, n*8, 0), so node 3 starts at (0, 24, 0) before
	    // rotation. RotTransPers writes the packed screen XY to SP+0x78.
	    c.A0 = c.SP + 0x38;
	    c.A1 = c.SP + 0x78;
	    c.A2 = c.SP + 0x7C;
	    c.A3 = c.SP + 0x80;
	    c.V0 = c.S7 << 3;
	    psMemory.WriteU16(c.SP + 0x38, (ushort)0);
	    psMemory.WriteU16(c.SP + 0x3A, (ushort)c.V0);
	    psMemory.WriteU16(c.SP + 0x3C, (ushort)0);
	    c.RA = 0x801D3C74;
	    SoTN_main.RotTransPers(c, m);
	    c.S7 += 1;
	    // The returned value minus 0xF0 (added as 0xFF10 in 16 bits) is added to the entity's
	    // +0x24 and stored in node +0x26.
	    c.A0 = 0xFF10;
	    c.A0 = c.V0 + c.A0;
	    c.V1 = psMemory.ReadU32(c.SP + 0x78);
	    c.V0 = (uint)((int)c.S7 < 0xA ? 1 : 0);
	    // Screen X is the low half and Y the high half of the packed word. Each node becomes a 6x6
	    // square with corners at x-3/x+3 and y-3/y+3 across its four coordinate pairs.
	    c.S5 = c.V1 & 0xFFFF;
	    c.S4 = (uint)((int)c.V1 >> 16);
	    c.A1 = c.S5 - 3;
	    c.A2 = c.S5 + 3;
	    c.A3 = c.S4 - 3;
	    c.V1 = psMemory.ReadU16(c.S1 + 0x24);
	    c.T0 = c.S4 + 3;
	    psMemory.WriteU16(c.S0 + 0x20, (ushort)c.A1);
	    psMemory.WriteU16(c.S0 + 0x08, (ushort)c.A1);
	    psMemory.WriteU16(c.S0 + 0x2C, (ushort)c.A2);
	    psMemory.WriteU16(c.S0 + 0x14, (ushort)c.A2);
	    psMemory.WriteU16(c.S0 + 0x16, (ushort)c.A3);
	    psMemory.WriteU16(c.S0 + 0x0A, (ushort)c.A3);
	    psMemory.WriteU16(c.S0 + 0x2E, (ushort)c.T0);
	    psMemory.WriteU16(c.S0 + 0x22, (ushort)c.T0);
	    c.V1 += c.A0;
	    psMemory.WriteU16(c.S0 + 0x26, (ushort)c.V1);
	    // The loop moves to the next node and stops after ten nodes. S7 is incremented before the
	    // less-than-10 test.
	    c.S0 = psMemory.ReadU32(c.S0);
	    } while (c.V0 != 0);
	    // After the loop, the last node's screen point is stored into the sub-block's integer X/Y,
	    // and +0x314 receives +0x24 plus the last depth offset. The spawn handler places children
	    // relative to that value.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x24);
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2C);
	    psMemory.WriteU16(c.S1 + 0x2F2, (ushort)c.S5);
	    psMemory.WriteU16(c.S1 + 0x2F6, (ushort)c.S4);
	    c.V0 += c.A0;
	    psMemory.WriteU16(c.S1 + 0x314, (ushort)c.V0);
	    // In step 11, once the clamped angle reaches exactly 0x800, S1-0x14C becomes 3. +0x84
	    // becomes -0x400 when +0x14 is nonzero or 0x400 when it is zero, and the step advances to
	    // 12.
	    c.V0 = 0xB;
	    if (c.V1 != c.V0)
	    {
	        c.V0 = 0x800;
	    }
	    else
	    {
	    c.V0 = 0x800;
	    if (c.S3 != c.V0)
	    {
	        c.V0 = 3;
	    }
	    else
	    {
	    c.V0 = 3;
	    c.V1 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V1 == 0)
	    {
	        psMemory.WriteU16(c.S1 - 0x14C, (ushort)c.V0);
	    }
	    else
	    {
	    psMemory.WriteU16(c.S1 - 0x14C, (ushort)c.V0);
	    c.V0 = 0xFFFFFC00;
	    goto L_StoreFacingAngle;
	    }
	    c.V0 = 0x400;
	    L_StoreFacingAngle:
	    psMemory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
	    c.V0 = 0xC;
	    psMemory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
	    }
	    }
	    // Restores RA and the callee-saved registers from the 0xC0 frame. Every handler in the
	    // first group ends here.
	    L_Epilogue:
	    c.RA = psMemory.ReadU32(c.SP + 0xBC);
	    c.FP = psMemory.ReadU32(c.SP + 0xB8);
	    c.S7 = psMemory.ReadU32(c.SP + 0xB4);
	    c.S6 = psMemory.ReadU32(c.SP + 0xB0);
	    c.S5 = psMemory.ReadU32(c.SP + 0xAC);
	    c.S4 = psMemory.ReadU32(c.SP + 0xA8);
	    c.S3 = psMemory.ReadU32(c.SP + 0xA4);
	    c.S2 = psMemory.ReadU32(c.SP + 0xA0);
	    c.S1 = psMemory.ReadU32(c.SP + 0x9C);
	    c.S0 = psMemory.ReadU32(c.SP + 0x98);
	    c.SP += 0xC0;
	    return;
	// Initialises from 0x80180C6C, sets +0x56 to 11 and creates an entity of kind 0x4C into the
	// slot at +0xBC. It then sets +0x24 to 0x5C and falls into the next handler.
	L_801D4030:
	    c.A0 = 0x80180000;
	    c.A0 += 0xC6C;
	    c.RA = 0x801D4040;
	    InitializeEntity_are(c, m);
	    c.A0 = 0x4C;
	    c.A1 = c.S1 + 0xBC;
	    c.V0 = 0xB;
	    psMemory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
	    c.RA = 0x801D4054;
	    CreateEntityFromCurrentEntity_are(c, m);
	    c.V0 = 0x5C;
	    psMemory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
	// Calls 0x801BBEFC with the data at 0x80182D68. Bit 0 of the result moves the entity to step
	// 2; otherwise it waits.
	L_801D405C:
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D68;
	    c.RA = 0x801D406C;
	    Dispatcher.Call(c, m, 0x801BBEFCu);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.A0 = 2u;
	    c.RA = 0x801D4080;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	// +0x14 is set to the inverse of bit 0 from GetSideToPlayer_are, and +0x47/+0x12 are set to 8.
	// A player closer than 0x60 in X starts step 3.
	L_801D4088:
	    c.V0 = 0xB;
	    psMemory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
	    c.RA = 0x801D4094;
	    GetSideToPlayer_are(c, m);
	    c.V0 &= 0x1;
	    c.V0 ^= 0x1;
	    psMemory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
	    c.V0 = 8;
	    psMemory.WriteU8(c.S1 + 0x47, (byte)c.V0);
	    c.V0 = 8;
	    psMemory.WriteU16(c.S1 + 0x12, (ushort)c.V0);
	    c.RA = 0x801D40B4;
	    GetDistanceToPlayerX_are(c, m);
	    c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    goto L_SetStep3;
	    }
	    goto L_ShortEpilogue;
	// Dust is spawned on the first frame only, through the sub-step counter. When the animation at
	// 0x80182DB8 reports 0, +0x47 becomes 0x14, +0x12 is cleared and the step becomes 4.
	L_801D40C8:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 == 0)
	    {
	        c.RA = 0x801D40E0;
	        SpawnDustParticles_are_801D3D60(c, m);
	        c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	        c.V0 += 0x1;
	        psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DB8;
	    c.A1 = c.S1;
	    c.RA = 0x801D4100;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        c.A0 = 4;
	    goto L_ShortEpilogue;
	    }
	    c.A0 = 4;
	    c.V0 = 0x14;
	    psMemory.WriteU8(c.S1 + 0x47, (byte)c.V0);
	    psMemory.WriteU16(c.S1 + 0x12, (ushort)0);
	    c.RA = 0x801D4118;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	// Movement handler for steps 4 and 5. On its first frame it turns toward the player;
	// UnkCollisionFunc2_are and the animation at 0x80182D88 then run each frame. When the
	// animation cycle ends, the entity turns toward the player again and flags +0x82 with 1.
	L_801D4120:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 == 0)
	    {
	        c.RA = 0x801D4138;
	        GetSideToPlayer_are(c, m);
	        c.V0 &= 0x1;
	        c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	        c.V0 ^= 0x1;
	        psMemory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
	        c.V1 += 0x1;
	        psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D78;
	    c.RA = 0x801D4160;
	    UnkCollisionFunc2_are(c, m);
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D88;
	    c.A1 = c.S1;
	    c.RA = 0x801D4170;
	    AnimateEntity_are(c, m);
	    if (c.V0 == 0)
	    {
	    c.RA = 0x801D4180;
	    GetSideToPlayer_are(c, m);
	    c.V0 &= 0x1;
	    c.V0 ^= 0x1;
	    psMemory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
	    c.V0 = 1;
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    }
	    // X velocity is 0xC000 (0.75) when +0x14 is nonzero or 0xFFFF4000 (-0.75) when it is zero.
	    // Step 5 negates it, so that step moves the other way.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0xC000;
	    }
	    else
	    {
	    c.V0 = 0xC000;
	    c.V0 = 0xFFFF0000u;
	    c.V0 |= 0x4000;
	    }
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2C);
	    c.A0 = 5;
	    if (c.V0 == c.A0)
	    {
	        c.V0 = psMemory.ReadU32(c.S1 + 0x08);
	        c.V0 = 0 - c.V0;
	        psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    // The two thresholds keep the entity from switching every frame. Step 4 changes to 5 below
	    // an X distance of 0x40, and step 5 returns to 4 only at 0x81 or more.
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2C);
	    c.V0 = 4;
	    if (c.V1 != c.V0)
	    {
	        if (c.V1 != c.A0)
	        {
	            goto L_CheckFacing;
	        }
	    }
	    else
	    {
	    c.RA = 0x801D41F8;
	    GetDistanceToPlayerX_are(c, m);
	    c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = c.S0 & 0x80;
	    }
	    else
	    {
	    c.V0 = c.S0 & 0x80;
	    c.A0 = 5;
	    c.RA = 0x801D420C;
	    SetStep_are(c, m);
	    c.V0 = c.S0 & 0x80;
	    }
	    if (c.V0 == 0)
	    {
	        goto L_CheckFacing;
	    }
	    // When bit 0x80 of S0 is set, UnkCollisionFunc_are runs with 0x80182D80 and 2. Bit 1 of
	    // its result selects step 7.
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D80;
	    c.A1 = 2u;
	    c.RA = 0x801D4228;
	    UnkCollisionFunc_are(c, m);
	    c.V0 &= 2;
	    if (c.V0 == 0)
	    {
	        c.A0 = 7u;
	    goto L_CheckFacing;
	    }
	    c.A0 = 7u;
	    goto L_SetStepA0;
	    }
	    c.RA = 0x801D4244;
	    GetDistanceToPlayerX_are(c, m);
	    c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.A0 = 4;
	    goto L_CheckFacing;
	    }
	    c.A0 = 4;
	    L_SetStepA0:
	    c.RA = 0x801D4258;
	    SetStep_are(c, m);
	    // Nothing more happens when +0x14 already matches bit 0 of GetSideToPlayer_are. Otherwise
	    // the player's X distance is kept in A1 and S0 points at 0x800733D8.
	    L_CheckFacing:
	    c.S0 = psMemory.ReadU16(c.S1 + 0x14);
	    c.RA = 0x801D4264;
	    GetSideToPlayer_are(c, m);
	    c.V0 &= 0x1;
	    if (c.S0 == c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.RA = 0x801D4278;
	    GetDistanceToPlayerX_are(c, m);
	    c.S0 = 0x80070000;
	    c.S0 += 0x33D8;
	    c.V1 = 0x80070000;
	    c.V1 = psMemory.ReadU16(c.V1 + 0x3406);
	    c.V1 &= 0x40;
	    // When bit 0x40 of 0x80073406 is set and the distance is below 0x30, the step becomes 7
	    // (with +0x82=2) if the halfword at 0x80073404 is 2, and 0xD otherwise.
	    if (c.V1 == 0)
	    {
	        c.A1 = c.V0;
	    }
	    else
	    {
	    c.A1 = c.V0;
	    c.V0 = (uint)((int)c.A1 < 0x30 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = 2;
	    }
	    else
	    {
	    c.V0 = 2;
	    c.V1 = 0x80070000;
	    c.V1 = psMemory.ReadU16(c.V1 + 0x3404);
	    if (c.V1 != c.V0)
	    {
	        c.V0 = 2;
	    }
	    else
	    {
	    c.V0 = 2;
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    c.A0 = 7;
	    c.RA = 0x801D42C4;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	    }
	    c.A0 = 0xD;
	    c.RA = 0x801D42D4;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	    }
	    }
	    // A zero +0x82 ends the frame; a nonzero one is cleared and consumed. A0 becomes 1 when
	    // the word at 0x800733E0 is 0 or less (with +0x14 nonzero) or 0 or more (with +0x14 zero).
	    c.V0 = (uint)(short)psMemory.ReadU16(c.S1 + 0x82);
	    if (c.V0 == 0)
	    {
	        c.A0 = 0;
	    goto L_ShortEpilogue;
	    }
	    c.A0 = 0;
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 == 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x82, (ushort)0);
	    }
	    else
	    {
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)0);
	    c.V0 = psMemory.ReadU32(c.S0 + 0x08);
	    c.A0 = (uint)((int)c.V0 < 1 ? 1 : 0);
	    goto L_CheckPlayerState;
	    }
	    c.V0 = psMemory.ReadU32(c.S0 + 0x08);
	    if ((int)c.V0 >= 0)
	    {
	        c.A0 = 1;
	    }
	    // When the halfword at 0x80073404 is 4 and the distance is at least 0x41, the step always
	    // becomes 10. +0x82 is set to 1 when A0 is 0 and cleared when A0 is 1.
	    L_CheckPlayerState:
	    c.V1 = 0x80070000;
	    c.V1 = psMemory.ReadU16(c.V1 + 0x3404);
	    c.V0 = 4;
	    if (c.V1 != c.V0)
	    {
	        c.V0 = (uint)((int)c.A1 < 0x40 ? 1 : 0);
	    }
	    else
	    {
	    c.V0 = (uint)((int)c.A1 < 0x40 ? 1 : 0);
	    c.V0 = (uint)((int)c.A1 < 0x41 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        c.V0 = (uint)((int)c.A1 < 0x40 ? 1 : 0);
	    }
	    else
	    {
	    c.V0 = (uint)((int)c.A1 < 0x40 ? 1 : 0);
	    c.V0 = c.A0 & 1;
	    if (c.V0 == 0)
	    {
	        c.V0 = 1;
	    }
	    else
	    {
	    c.V0 = 1;
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)0);
	    goto L_SetStep10;
	    }
	    psMemory.WriteU16(c.S1 + 0x82, (ushort)c.V0);
	    goto L_SetStep10;
	    }
	    }
	    // The distance bands decide the next step. Below 0x40 the step becomes 0xB when A0 is 0
	    // and 8 when A0 is 1. Below 0x100 it becomes 10 when A0 is 0 and 9 when A0 is 1. At 0x100
	    // or more nothing changes, so a distance of 0x80 with A0=1 picks step 9.
	    if (c.V0 != 0)
	    {
	        if (c.A0 == 0)
	        {
	            c.A0 = 0xB;
	            c.RA = 0x801D4370;
	            SetStep_are(c, m);
	            goto L_ShortEpilogue;
	        }
	    c.A0 = 8;
	    c.RA = 0x801D4380;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	    }
	    c.V0 = (uint)((int)c.A1 < 0x100 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    if (c.A0 != 0)
	    {
	        goto L_SetStep9;
	    }
	    L_SetStep10:
	    c.A0 = 0xA;
	    c.RA = 0x801D43A4;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	    L_SetStep9:
	    c.A0 = 9;
	    c.RA = 0x801D43B4;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	// Dust is spawned on the first frame, and +0x47/+0x12 are set to 8. Once the animation at
	// 0x80182DC4 finishes, step 3 follows unless bit 0x40 of 0x80073406 is set.
	L_801D43BC:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 == 0)
	    {
	        c.RA = 0x801D43D4;
	        SpawnDustParticles_are_801D3D60(c, m);
	        c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	        c.V0 += 0x1;
	        psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DC4;
	    c.A1 = c.S1;
	    c.V0 = 8;
	    psMemory.WriteU8(c.A1 + 0x47, (byte)c.V0);
	    c.V0 = 8;
	    psMemory.WriteU16(c.A1 + 0x12, (ushort)c.V0);
	    c.RA = 0x801D4404;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.V0 = 0x80070000;
	    c.V0 = psMemory.ReadU16(c.V0 + 0x3406);
	    c.V0 &= 0x40;
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    L_SetStep3:
	    c.A0 = 3;
	    c.RA = 0x801D442C;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	// Sub-step 0 runs the animation at 0x80182D94. When it ends, X velocity becomes ±2.0 following
	// +0x14 and Y velocity becomes -4.0, with X reversed when bit 1 of +0x82 is set.
	// SetSubStep_are then moves to sub-step 1.
	L_801D4434:
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V1 == 0)
	    {
	        c.V0 = 1;
	    }
	    else
	    {
	    c.V0 = 1;
	    if (c.V1 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    goto L_SubStep1;
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D94;
	    c.A1 = c.S1;
	    c.RA = 0x801D4464;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0x20000;
	    }
	    else
	    {
	    c.V0 = 0x20000;
	    c.V0 = 0xFFFE0000u;
	    }
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x82);
	    c.V1 = 0xFFFC0000u;
	    c.V0 &= 2;
	    if (c.V0 == 0)
	    {
	        psMemory.WriteU32(c.S1 + 0x0C, c.V1);
	    }
	    else
	    {
	    psMemory.WriteU32(c.S1 + 0x0C, c.V1);
	    c.V0 = psMemory.ReadU32(c.S1 + 0x08);
	    c.V0 = 0 - c.V0;
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    c.A0 = 1;
	    c.RA = 0x801D44B0;
	    SetSubStep_are(c, m);
	    goto L_ShortEpilogue;
	    // Sub-step 1 polls 0x801BBEFC each frame. Bit 0 plays sound 0x647 and returns to step 4;
	    // otherwise func_us_801D12E0_are runs with the byte at +0x85.
	    L_SubStep1:
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D68;
	    c.RA = 0x801D44C8;
	    Dispatcher.Call(c, m, 0x801BBEFCu);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        goto L_CallUpdate;
	    }
	    c.A0 = 0x647;
	    c.RA = 0x801D44DC;
	    PlaySfxPositional_are(c, m);
	    goto L_SetStep4;
	// When the animation at 0x80182DA0 ends, the low bit of Random_are picks step 4 (odd) or step
	// 11 (even). On any frame where the word at +0x50 equals 2, sound 0x755 plays.
	L_801D44E4:
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DA0;
	    c.A1 = c.S1;
	    c.RA = 0x801D44F4;
	    AnimateEntity_are(c, m);
	    if (c.V0 == 0)
	    {
	    c.RA = 0x801D4504;
	    Random_are(c, m);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        c.A0 = 0xB;
	    }
	    else
	    {
	    c.A0 = 0xB;
	    c.A0 = 4;
	    }
	    c.RA = 0x801D451C;
	    SetStep_are(c, m);
	    }
	    c.V1 = psMemory.ReadU32(c.S1 + 0x50);
	    c.V0 = 0x2;
	    if (c.V1 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.A0 = 0x755;
	    c.RA = 0x801D4534;
	    PlaySfxPositional_are(c, m);
	    goto L_ShortEpilogue;
	// Sub-step 0: after the animation at 0x80182DAC ends, sound 0x755 plays and X velocity becomes
	// ±2.0. +0x80 is set to a 0x40-frame countdown, +0x50/+0x52 are cleared and the sub-step
	// advances.
	L_801D453C:
	    c.S0 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 0x1;
	    if (c.S0 == c.V0)
	    {
	        c.V0 = (uint)((int)c.S0 < 0x2 ? 1 : 0);
	    }
	    else
	    {
	    c.V0 = (uint)((int)c.S0 < 0x2 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        if (c.S0 != 0)
	        {
	            goto L_ShortEpilogue;
	        }
	    }
	    else
	    {
	    c.V0 = 0x2;
	    if (c.S0 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    goto L_SlowDown;
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DAC;
	    c.A1 = c.S1;
	    c.RA = 0x801D4588;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.A0 = 0x755;
	    c.RA = 0x801D4598;
	    PlaySfxPositional_are(c, m);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0x20000;
	    }
	    else
	    {
	    c.V0 = 0x20000;
	    c.V0 = 0xFFFE0000u;
	    }
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 0x40;
	    psMemory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
	    psMemory.WriteU16(c.S1 + 0x52, (ushort)0);
	    psMemory.WriteU16(c.S1 + 0x50, (ushort)0);
	    c.V1 += 1;
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
	    goto L_ShortEpilogue;
	    // X velocity decays by 1/32 per frame with rounding toward zero. For example, 0x20000
	    // becomes 0x1F000, and -0x20000 becomes -0x1F000 because 0x1F is added before the shift on
	    // negatives.
	    L_SlowDown:
	    c.V1 = psMemory.ReadU32(c.S1 + 0x08);
	    if ((int)c.V1 >= 0)
	    {
	        c.V0 = c.V1;
	    }
	    else
	    {
	    c.V0 = c.V1;
	    c.V0 = c.V1 + 0x1F;
	    }
	    c.V0 = (uint)((int)c.V0 >> 5);
	    c.V0 = c.V1 - c.V0;
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DA0;
	    c.A1 = c.S1;
	    c.RA = 0x801D4600;
	    AnimateEntity_are(c, m);
	    if (c.V0 == 0)
	    {
	        goto L_SetStep4;
	    }
	    // While the animation at 0x80182DA0 runs, a word at +0x50 equal to 2 (the sub-step value)
	    // plays sound 0x60C, and a halfword value of 4 stops the X motion. When the animation
	    // ends, the step returns to 4.
	    c.V0 = psMemory.ReadU32(c.S1 + 0x50);
	    if (c.V0 == c.S0)
	    {
	        c.A0 = 0x60C;
	        c.RA = 0x801D4620;
	        PlaySfxPositional_are(c, m);
	    }
	    c.V1 = psMemory.ReadU16(c.S1 + 0x50);
	    c.V0 = 4;
	    if (c.V1 == c.V0)
	    {
	        psMemory.WriteU32(c.S1 + 0x08, 0u);
	    }
	    }
	    // Bit 0x80 from UnkCollisionFunc2_are clears +0x82 and selects step 10. The code below
	    // still runs in the same frame.
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D78;
	    c.RA = 0x801D4644;
	    UnkCollisionFunc2_are(c, m);
	    c.V0 &= 0x80;
	    if (c.V0 != 0)
	    {
	        psMemory.WriteU16(c.S1 + 0x82, (ushort)0);
	        c.A0 = 0xA;
	        c.RA = 0x801D465C;
	        SetStep_are(c, m);
	    }
	    // The countdown at +0x80 is decremented, and only its low 16 bits are tested for zero.
	    // Starting from 0x40, it returns to step 4 after 64 frames.
	    c.V0 = psMemory.ReadU16(c.S1 + 0x80);
	    c.V0 -= 1;
	    psMemory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
	    c.V0 <<= 16;
	    if (c.V0 == 0)
	    {
	        goto L_SetStep4;
	    }
	    // A player closer than 0x30 in X moves the sub-step to 2, which ends the frame at the next
	    // check.
	    c.RA = 0x801D4680;
	    GetDistanceToPlayerX_are(c, m);
	    c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = 2;
	    }
	    else
	    {
	    c.V0 = 2;
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 1;
	    if (c.V1 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    // While still in sub-step 1, dust spawns on frames where the low three bits of the word at
	    // 0x8003C998 are zero.
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3668);
	    c.V0 &= 0x7;
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.RA = 0x801D46C0;
	    SpawnDustParticles_are_801D3D60(c, m);
	    goto L_ShortEpilogue;
	// Sub-step 0: after the animation at 0x80182D94 ends, sound 0x754 plays. Bit 0 of +0x82 picks
	// a high jump (X 3.0, Y -6.0) over a low one (X 2.5, Y -4.0), and X is negated when +0x14 is
	// zero.
	L_801D46C8:
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 0x1;
	    if (c.V1 == c.V0)
	    {
	        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
	    }
	    else
	    {
	    c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        if (c.V1 != 0)
	        {
	            goto L_ShortEpilogue;
	        }
	    }
	    else
	    {
	    c.V0 = 0x2;
	    if (c.V1 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    goto L_Fall;
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D94;
	    c.A1 = c.S1;
	    c.RA = 0x801D4714;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    c.A0 = 0x754;
	    c.RA = 0x801D4724;
	    PlaySfxPositional_are(c, m);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x82);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        c.V0 = 0x30000;
	    }
	    else
	    {
	    c.V0 = 0x30000;
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V0 = 0xFFFA0000u;
	    goto L_StoreVelocityY;
	    }
	    c.V0 = 0x20000;
	    c.V0 |= 0x8000;
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V0 = 0xFFFC0000u;
	    L_StoreVelocityY:
	    psMemory.WriteU32(c.S1 + 0x0C, c.V0);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 == 0)
	    {
	        c.V0 = psMemory.ReadU32(c.S1 + 0x08);
	        c.V0 = 0 - c.V0;
	        psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    psMemory.WriteU8(c.S1 + 0x84, (byte)0);
	    goto L_NextSubStep;
	    }
	    // When bit 0x80 of the byte at +0x104 is set, sound 0x678 plays and Y velocity becomes
	    // -3.0. X velocity is negated and halved toward zero, the byte at +0x84 is set and the
	    // sub-step advances.
	    c.V0 = psMemory.ReadU8(c.S1 + 0x104);
	    c.V0 &= 0x80;
	    if (c.V0 != 0)
	    {
	    c.A0 = 0x678;
	    c.RA = 0x801D47A0;
	    PlaySfxPositional_are(c, m);
	    c.A0 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 0xFFFD0000u;
	    psMemory.WriteU32(c.S1 + 0x0C, c.V0);
	    c.V0 = 1;
	    psMemory.WriteU8(c.S1 + 0x84, (byte)c.V0);
	    c.V0 = psMemory.ReadU32(c.S1 + 0x08);
	    c.A0 += 1;
	    c.V0 = 0 - c.V0;
	    c.V1 = c.V0 >> 31;
	    c.V0 += c.V1;
	    c.V0 = (uint)((int)c.V0 >> 1);
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
	    }
	    // While Y velocity is above -1.0, 0x1000 is subtracted from it and +0x56 becomes 10.
	    L_Fall:
	    c.V1 = psMemory.ReadU32(c.S1 + 0x0C);
	    c.V0 = 0xFFFF0000u;
	    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	        c.V0 = c.V1 - 0x1000;
	    }
	    else
	    {
	    c.V0 = c.V1 - 0x1000;
	    psMemory.WriteU32(c.S1 + 0x0C, c.V0);
	    c.V0 = 0xA;
	    psMemory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x0C);
	    }
	    // Once Y velocity exceeds 1.0, 0x801BBEFC is polled instead of moving. Bit 0 clears +0x85,
	    // plays sound 0x647 and moves to step 6.
	    c.V0 = 0x10000;
	    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D68;
	    c.RA = 0x801D4818;
	    Dispatcher.Call(c, m, 0x801BBEFCu);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        goto L_CheckLanded;
	    }
	    psMemory.WriteU8(c.S1 + 0x85, (byte)0);
	    c.A0 = 0x647;
	    c.RA = 0x801D4830;
	    PlaySfxPositional_are(c, m);
	    c.A0 = 0x6;
	    c.RA = 0x801D4838;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	    }
	    // Otherwise MoveEntity_are applies the velocities, and Y velocity then gains 0x4000 (0.25)
	    // for the next frame.
	    c.RA = 0x801D4848;
	    MoveEntity_are(c, m);
	    c.V0 = psMemory.ReadU32(c.S1 + 0x0C);
	    c.V0 += 0x4000;
	    psMemory.WriteU32(c.S1 + 0x0C, c.V0);
	    // func_us_801D12E0_are runs with the byte at +0x85 only while the byte at +0x84 is clear.
	    L_CheckLanded:
	    c.V0 = psMemory.ReadU8(c.S1 + 0x84);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    L_CallUpdate:
	    c.A0 = psMemory.ReadU8(c.S1 + 0x85);
	    c.RA = 0x801D4874;
	    func_us_801D12E0_are(c, m);
	    goto L_ShortEpilogue;
	// Dust is spawned on the first frame. The animation at 0x80182DD0 then runs through L_Animate,
	// which returns to step 4 when it ends.
	L_801D487C:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 == 0)
	    {
	        c.RA = 0x801D4894;
	        SpawnDustParticles_are_801D3D60(c, m);
	        c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	        c.V0 += 0x1;
	        psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DD0;
	    goto L_Animate;
	// The first frame stops both velocities. A word of 4 at +0x50 plays sound 0x755 and sets X
	// velocity to ±2.0 following +0x14.
	L_801D48B4:
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    if (c.V0 == 0)
	    {
	        c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	        psMemory.WriteU32(c.S1 + 0x08, 0u);
	        psMemory.WriteU32(c.S1 + 0x0C, 0u);
	        c.V0 += 0x1;
	        psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    }
	    c.V1 = psMemory.ReadU32(c.S1 + 0x50);
	    c.V0 = 0x4;
	    if (c.V1 == c.V0)
	    {
	    c.A0 = 0x755;
	    c.RA = 0x801D48F0;
	    PlaySfxPositional_are(c, m);
	    c.V0 = psMemory.ReadU16(c.S1 + 0x14);
	    if (c.V0 != 0)
	    {
	        c.V0 = 0x20000;
	    }
	    else
	    {
	    c.V0 = 0xFFFE0000u;
	    }
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D78;
	    c.RA = 0x801D4920;
	    UnkCollisionFunc2_are(c, m);
	    // X velocity decays by 1/32 toward zero, as in the slowdown above. While it is still
	    // nonzero, dust spawns on frames where the low three bits of the word at 0x8003C998 are
	    // zero.
	    c.V1 = psMemory.ReadU32(c.S1 + 0x08);
	    if ((int)c.V1 >= 0)
	    {
	        c.V0 = c.V1;
	    }
	    else
	    {
	    c.V0 = c.V1;
	    c.V0 = c.V1 + 0x1F;
	    }
	    c.V0 = (uint)((int)c.V0 >> 5);
	    c.V0 = c.V1 - c.V0;
	    if (c.V0 == 0)
	    {
	        psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    else
	    {
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.V0 = 0x80040000;
	    c.V0 = psMemory.ReadU32(c.V0 - 0x3668);
	    c.V0 &= 0x7;
	    if (c.V0 == 0)
	    {
	        c.RA = 0x801D4964;
	        SpawnDustParticles_are_801D3D60(c, m);
	    }
	    }
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DDC;
	    L_Animate:
	    c.A1 = c.S1;
	    c.RA = 0x801D4974;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    // Shared exit that selects step 4. It is reached when an animation ends, when a countdown
	    // expires or after a successful poll.
	    L_SetStep4:
	    c.A0 = 0x4;
	    c.RA = 0x801D4984;
	    SetStep_are(c, m);
	    goto L_ShortEpilogue;
	// Sub-step 0 sets X velocity to 2.0, negated when bit 0 of GetSideToPlayer_are is clear, plays
	// sound 0x756 and advances the sub-step.
	L_801D498C:
	    c.V1 = psMemory.ReadU16(c.S1 + 0x2E);
	    c.V0 = 1;
	    if (c.V1 != c.V0)
	    {
	    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	        if (c.V1 == 0)
	        {
	            c.V0 = 0x20000;
	            goto L_StartDash;
	        }
	    c.V0 = 0x20000;
	    goto L_ShortEpilogue;
	    }
	    c.V0 = 2;
	    if (c.V1 != c.V0)
	    {
	        goto L_ShortEpilogue;
	    }
	    goto L_Explode;
	    L_StartDash:
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.RA = 0x801D49D4;
	    GetSideToPlayer_are(c, m);
	    c.V0 &= 0x1;
	    if (c.V0 == 0)
	    {
	        c.V0 = psMemory.ReadU32(c.S1 + 0x08);
	        c.V0 = 0 - c.V0;
	        psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    }
	    c.A0 = 0x756;
	    c.RA = 0x801D49F8;
	    PlaySfxPositional_are(c, m);
	    }
	    else
	    {
	    // Sub-step 1 runs UnkCollisionFunc2_are and the 1/32 decay. When the animation at
	    // 0x80182DEC ends, it advances to sub-step 2.
	    c.A0 = 0x80180000;
	    c.A0 += 0x2D78;
	    c.RA = 0x801D4A10;
	    UnkCollisionFunc2_are(c, m);
	    c.V1 = psMemory.ReadU32(c.S1 + 0x08);
	    if ((int)c.V1 >= 0)
	    {
	        c.V0 = c.V1;
	    }
	    else
	    {
	    c.V0 = c.V1;
	    c.V0 = c.V1 + 0x1F;
	    }
	    c.V0 = (uint)((int)c.V0 >> 5);
	    c.V0 = c.V1 - c.V0;
	    psMemory.WriteU32(c.S1 + 0x08, c.V0);
	    c.A0 = 0x80180000;
	    c.A0 += 0x2DEC;
	    c.A1 = c.S1;
	    c.RA = 0x801D4A40;
	    AnimateEntity_are(c, m);
	    if (c.V0 != 0)
	    {
	        goto L_ShortEpilogue;
	    }
	    }
	    c.V0 = psMemory.ReadU16(c.S1 + 0x2E);
	    L_NextSubStep:
	    c.V0 += 1;
	    psMemory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
	    goto L_ShortEpilogue;
	    // Sub-step 2 tries to allocate an entity in the same range as the spawn handler and
	    // creates kind 2 with +0x30=3. It then plays sound 0x65B and destroys itself; a failed
	    // allocation only skips the child.
	    L_Explode:
	    c.A0 = 0x80080000; // 2148007936
	    c.A0 -= 0x27A8;
	    c.A1 = c.A0 + 0x1780;
	    c.RA = 0x801D4A6C;
	    AllocEntity_are(c, m);
	    c.S0 = c.V0;
	    if (c.S0 == 0)
	    {
	        c.A0 = 2;
	    }
	    else
	    {
	    c.A0 = 2;
	    c.A1 = c.S1;
	    c.A2 = c.S0;
	    c.RA = 0x801D4A84;
	    CreateEntityFromEntity_are(c, m);
	    c.V0 = 3;
	    psMemory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
	    }
	    c.A0 = 0x65B;
	    c.RA = 0x801D4A94;
	    PlaySfxPositional_are(c, m);
	    c.A0 = c.S1;
	    c.RA = 0x801D4A9C;
	    DestroyEntity_are(c, m);
	    L_ShortEpilogue:
	    c.RA = psMemory.ReadU32(c.SP + 0x40);
	    c.S1 = psMemory.ReadU32(c.SP + 0x3C);
	    c.S0 = psMemory.ReadU32(c.SP + 0x38);
	    c.SP += 0x48;
	}
}
