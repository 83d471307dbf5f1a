/*
 * Per-frame update routines for several game objects. Each takes a CpuContext whose A0 points at
 * an object record in emulated memory, and reads and writes that record through PSMemory at fixed
 * offsets. Each routine saves its registers on the emulated stack, branches on the halfword step
 * at offset 44, and restores the registers at a shared exit. Calls to routines whose addresses
 * come from memory go through Dispatcher.Call, with RA preset to the address to return to. The
 * routines are: a flag-gated object that sets a bit in a shared byte table, a multi-step framed
 * text panel, a helper that tests a list of offsets against a query routine, and an object that
 * spawns children every few frames while following a linked object.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_np3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_np3(CpuContext c, IMemory m) {
	PSMemory z = (PSMemory)m;
	// Reserves 24 bytes of emulated stack. RA is saved at SP+16 and restored at the common exit,
	// because the nested calls below overwrite it.
	c.SP = c.SP - 24u;
	c.A2 = c.A0;
	z.WriteU32(c.SP + 16u, c.RA);
	c.V0 = z.ReadU16(c.A2 + 44u);
	// A nonzero step skips setup. V0 then holds whether the step is below 5, which gates the
	// flag-setting block further down.
	if (c.V0 != 0u) {
		c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
	} else {
	c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
	// Setup: the flag number is the parameter at +48 plus 48, kept at +180 for later steps. For
	// example, parameter 10 gives flag 58, tested as bit 2 (58 & 7) of byte 7 (58 >> 3) in the
	// byte table.
	c.V0 = z.ReadU16(c.A2 + 48u);
	c.A0 = c.V0 + 48u;
	c.V0 = c.A0;
	z.WriteU16(c.A2 + 180u, (ushort)(c.V0));
	c.V0 = c.V0 & 65535u;
	c.V0 = c.V0 >> 3;
	c.At = 2147745792u;
	c.At = c.At + c.V0;
	c.V0 = z.ReadU8(c.At - 16660u);
	c.V1 = c.A0 & 7u;
	c.V0 = (uint)((int)c.V0 >> ((int)(c.V1 & 31)));
	c.V0 = c.V0 & 1u;
	// If the bit is already set, the object destroys itself and skips its handler this frame.
	if (c.V0 == 0u) {
		c.A0 = c.A0 - 48u;
	} else {
	c.A0 = c.A0 - 48u;
	c.A0 = c.A2;
	c.RA = 2149317840u;
	DestroyEntity_np3(c, m);
	goto L_np3_5F0;
	}
	// The parameter indexes a halfword table. Values below 128 pick one handler address for +184;
	// other values pick a second handler and are reduced by 128 first.
	c.V0 = c.A0 & 65535u;
	c.V0 = c.V0 << 1;
	c.At = 2149056512u;
	c.At = c.At + c.V0;
	c.A0 = z.ReadU16(c.At + 5656u);
	c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
	if (c.V0 != 0u) {
		c.V0 = 2149318656u;
		c.V0 = c.V0 - 8460u;
		z.WriteU32(c.A2 + 184u, c.V0);
	} else {
	c.V0 = 2149318656u;
	c.V0 = c.V0 - 5880u;
	z.WriteU32(c.A2 + 184u, c.V0);
	c.A0 = c.A0 - 128u;
	}
	// The looked-up value plus 32768 replaces the parameter at +48, truncated to 16 bits. The
	// newly chosen handler then runs at once through the common call below.
	c.V0 = 32768u;
	c.V0 = c.A0 + c.V0;
	z.WriteU16(c.A2 + 48u, (ushort)(c.V0));
	goto L_np3_C0;
	}
	// For steps 1 to 4, once the byte at +72 is nonzero, the saved flag's bit is set in the shared
	// table and the step becomes 5, so this happens only once. Steps 5 and above go straight to
	// the handler.
	c.A0 = z.ReadU16(c.A2 + 180u);
	if (c.V0 != 0u) {
		c.V0 = z.ReadU8(c.A2 + 72u);
		if (c.V0 == 0u) {
			c.A1 = c.A0 >> 3;
		} else {
		c.A1 = c.A0 >> 3;
		c.A0 = c.A0 & 7u;
		c.V0 = 1u;
		c.At = 2147745792u;
		c.At = c.At + c.A1;
		c.V1 = z.ReadU8(c.At - 16660u);
		c.V0 = c.V0 << ((int)(c.A0 & 31));
		c.V1 = c.V1 | c.V0;
		c.V0 = 5u;
		c.At = 2147745792u;
		c.At = c.At + c.A1;
		z.WriteU8(c.At - 16660u, (byte)(c.V1));
		z.WriteU16(c.A2 + 44u, (ushort)(c.V0));
		}
	}
// Every path that does not destroy the object ends by calling the handler stored at +184 with the
// object in A0.
L_np3_C0: 
	c.V0 = z.ReadU32(c.A2 + 184u);
	c.A0 = c.A2;
	c.RA = 2149318024u;
	Dispatcher.Call(c, m, c.V0);
L_np3_5F0: 
	c.RA = z.ReadU32(c.SP + 16u);
	c.SP = c.SP + 24u;
	return;
	}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_np3(CpuContext c, IMemory m) {
	PSMemory z = (PSMemory)m;
	// Reserves 80 bytes. S0 to S3 and RA are saved at SP+56 to SP+72, SP+16 to SP+24 hold stack
	// arguments for LoadTPage, SP+32 holds a rectangle and SP+40 a text cursor.
	c.SP = c.SP - 80u;
	z.WriteU32(c.SP + 56u, c.S0);
	c.S0 = c.A0;
	z.WriteU32(c.SP + 72u, c.RA);
	z.WriteU32(c.SP + 68u, c.S3);
	z.WriteU32(c.SP + 64u, c.S2);
	z.WriteU32(c.SP + 60u, c.S1);
	c.V1 = z.ReadU16(c.S0 + 44u);
	c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
	// Steps of 5 or more do nothing. Otherwise the step indexes a table of code addresses at a
	// fixed location, and each known address is mapped to one of the blocks below.
	if (c.V0 == 0u) {
		c.V0 = c.V1 << 2;
	} else {
	c.V0 = c.V1 << 2;
	c.At = 2149253120u;
	c.At = c.At + c.V0;
	c.V0 = z.ReadU32(c.At + 8152u);
	uint t = c.V0;
	if (t <= 2149318340u) {
	if (t == 2149318112u) goto L_np3_774;
	if (t == 2149318340u) goto L_np3_8D8;
	}
	else {
	if (t == 2149318816u) goto L_np3_A08;
	if (t == 2149319032u) goto L_np3_B14;
	if (t == 2149319292u) goto L_np3_C04;
	}
	// Call the original function if no matching instruction address was found.
	Dispatcher.Call(c, m, c.V0);
	return;
L_np3_774: 
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2632u;
	c.RA = 2149318128u;
	InitializeEntity_np3(c, m);
	c.V1 = 65536u;
	c.V0 = z.ReadU32(c.S0 + 52u);
	c.A0 = z.ReadU16(c.S0 + 48u);
	c.V0 = c.V0 | c.V1;
	c.V1 = 134217728u;
	c.V0 = c.V0 ^ c.V1;
	if (c.A0 != 0u) {
		z.WriteU32(c.S0 + 52u, c.V0);
	} else {
	z.WriteU32(c.S0 + 52u, c.V0);
	c.V0 = 96u;
	z.WriteU16(c.S0 + 48u, (ushort)(c.V0));
	}
	// Calls the routine whose address is stored at a fixed location, with 4 and 3. Its 16-bit
	// signed result is a list index; -1 resets the step to 0 so the setup is retried next frame.
	c.A0 = 4u;
	c.V0 = 2147745792u;
	c.V0 = z.ReadU32(c.V0 - 14408u);
	c.A1 = 3u;
	c.RA = 2149318192u;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = c.V0 << 16;
	c.A0 = (uint)((int)c.V0 >> 16);
	c.V0 = uint.MaxValue;
	if (c.A0 != c.V0) {
		c.V0 = c.A0 << 1;
	} else {
	c.V0 = c.A0 << 1;
	z.WriteU16(c.S0 + 44u, (ushort)(0));
	goto L_np3_BE0;
	}
	// The index is scaled by 52 as ((i*2+i)*4+i)*4, so index 2 selects the entry 104 bytes past
	// the table base. The index is kept at +100 for later steps.
	c.V0 = c.V0 + c.A0;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.A0;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = c.V1 + 28652u;
	c.A1 = c.V0 + c.V1;
	c.V0 = z.ReadU32(c.S0 + 52u);
	c.V1 = 8388608u;
	z.WriteU32(c.S0 + 100u, c.A0);
	c.V0 = c.V0 | c.V1;
	if (c.A1 == 0u) {
		z.WriteU32(c.S0 + 52u, c.V0);
	} else {
	z.WriteU32(c.S0 + 52u, c.V0);
	// Walks the linked list starting at that entry, whose first word links to the next node,
	// writing 8 to the halfword at +50 of each node.
	c.V0 = 8u;
	do {
		Interrupts.Poll(c, m);
		z.WriteU16(c.A1 + 50u, (ushort)(c.V0));
		c.A1 = z.ReadU32(c.A1);
	} while (c.A1 != 0u);
	}
	// The first two bytes at the data pointer +124 become the width (+128) and height (+130), and
	// the pointer moves past them to the text.
	c.A0 = z.ReadU32(c.S0 + 124u);
	c.V0 = z.ReadU8(c.A0);
	z.WriteU16(c.S0 + 128u, (ushort)(c.V0));
	c.V0 = z.ReadU32(c.S0 + 124u);
	c.V1 = z.ReadU8(c.A0 + 1u);
	c.V0 = c.V0 + 2u;
	z.WriteU32(c.S0 + 124u, c.V0);
	z.WriteU16(c.S0 + 130u, (ushort)(c.V1));
	goto L_np3_BE0;
L_np3_8D8: 
	c.A0 = c.SP + 32u;
	c.A1 = 0u;
	c.A2 = 0u;
	c.V0 = 384u;
	z.WriteU16(c.SP + 34u, (ushort)(c.V0));
	c.V0 = 64u;
	z.WriteU16(c.SP + 32u, (ushort)(0));
	z.WriteU16(c.SP + 36u, (ushort)(c.V0));
	c.V0 = z.ReadU16(c.S0 + 130u);
	c.A3 = 0u;
	z.WriteU16(c.SP + 38u, (ushort)(c.V0));
	c.RA = 2149318388u;
	SoTN_main.ClearImage(c, m);
	c.V1 = z.ReadU32(c.S0 + 100u);
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = c.V1 + 28652u;
	c.A1 = c.V0 + c.V1;
	if (c.A1 == 0u) {
		c.A2 = 0u;
	} else {
	c.A2 = 0u;
	c.A0 = 128u;
	while (true) {
		Interrupts.Poll(c, m);
		if (c.A2 != 0u) {
			c.V0 = 3u;
		} else {
		c.V0 = 3u;
		c.V0 = 6u;
		z.WriteU8(c.A1 + 7u, (byte)(c.V0));
		c.V0 = 16u;
		z.WriteU16(c.A1 + 26u, (ushort)(c.V0));
		c.V0 = z.ReadU16(c.S0 + 128u);
		c.V1 = z.ReadU16(c.S0 + 2u);
		c.V0 = c.V0 >> 1;
		c.V1 = c.V1 - c.V0;
		z.WriteU16(c.A1 + 8u, (ushort)(c.V1));
		c.V0 = z.ReadU16(c.S0 + 130u);
		c.V1 = z.ReadU16(c.S0 + 6u);
		z.WriteU8(c.A1 + 12u, (byte)(0));
		z.WriteU8(c.A1 + 13u, (byte)(c.A0));
		c.V0 = c.V0 >> 1;
		c.V1 = c.V1 - c.V0;
		z.WriteU16(c.A1 + 10u, (ushort)(c.V1));
		c.V0 = z.ReadU8(c.S0 + 128u);
		z.WriteU8(c.A1 + 24u, (byte)(c.V0));
		c.V1 = z.ReadU8(c.S0 + 130u);
		c.V0 = 417u;
		z.WriteU16(c.A1 + 14u, (ushort)(c.V0));
		c.V0 = 509u;
		z.WriteU16(c.A1 + 38u, (ushort)(c.V0));
		c.V0 = 8u;
		z.WriteU16(c.A1 + 50u, (ushort)(c.V0));
		z.WriteU8(c.A1 + 25u, (byte)(c.V1));
		goto L_np3_B0C;
		}
		// Later nodes are edge lines spanning the width plus 4 on each side; width 96 at x 160
		// gives 108 to 212. Node 1 is placed on the top edge (y minus half height minus 4) and
		// sets bytes +6/+18/+30/+42 to 128. All later nodes go on the bottom edge and set bytes
		// +5/+17/+29/+41.
		z.WriteU8(c.A1 + 7u, (byte)(c.V0));
		c.V1 = z.ReadU16(c.S0 + 128u);
		c.V0 = z.ReadU16(c.S0 + 2u);
		c.V1 = c.V1 >> 1;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 - 4u;
		z.WriteU16(c.A1 + 32u, (ushort)(c.V0));
		z.WriteU16(c.A1 + 8u, (ushort)(c.V0));
		c.V1 = z.ReadU16(c.S0 + 128u);
		c.V0 = z.ReadU16(c.S0 + 2u);
		z.WriteU8(c.A1 + 40u, (byte)(0));
		z.WriteU8(c.A1 + 28u, (byte)(0));
		z.WriteU8(c.A1 + 16u, (byte)(0));
		z.WriteU8(c.A1 + 4u, (byte)(0));
		z.WriteU8(c.A1 + 41u, (byte)(0));
		z.WriteU8(c.A1 + 29u, (byte)(0));
		z.WriteU8(c.A1 + 17u, (byte)(0));
		z.WriteU8(c.A1 + 5u, (byte)(0));
		z.WriteU8(c.A1 + 42u, (byte)(0));
		z.WriteU8(c.A1 + 30u, (byte)(0));
		z.WriteU8(c.A1 + 18u, (byte)(0));
		z.WriteU8(c.A1 + 6u, (byte)(0));
		c.V1 = c.V1 >> 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 4u;
		z.WriteU16(c.A1 + 44u, (ushort)(c.V0));
		z.WriteU16(c.A1 + 20u, (ushort)(c.V0));
		c.V0 = 1u;
		if (c.A2 == c.V0) {
			c.V1 = z.ReadU16(c.S0 + 130u);
			c.V0 = z.ReadU16(c.S0 + 6u);
			z.WriteU8(c.A1 + 42u, (byte)(c.A0));
			z.WriteU8(c.A1 + 30u, (byte)(c.A0));
			z.WriteU8(c.A1 + 18u, (byte)(c.A0));
			z.WriteU8(c.A1 + 6u, (byte)(c.A0));
			c.V1 = c.V1 >> 1;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 - 4u;
		} else {
			c.V1 = z.ReadU16(c.S0 + 130u);
			c.V0 = z.ReadU16(c.S0 + 6u);
			z.WriteU8(c.A1 + 41u, (byte)(c.A0));
			z.WriteU8(c.A1 + 29u, (byte)(c.A0));
			z.WriteU8(c.A1 + 17u, (byte)(c.A0));
			z.WriteU8(c.A1 + 5u, (byte)(c.A0));
			c.V1 = c.V1 >> 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 4u;
		}
		z.WriteU16(c.A1 + 46u, (ushort)(c.V0));
		z.WriteU16(c.A1 + 34u, (ushort)(c.V0));
		z.WriteU16(c.A1 + 22u, (ushort)(c.V0));
		z.WriteU16(c.A1 + 10u, (ushort)(c.V0));
		c.V0 = 508u;
		z.WriteU16(c.A1 + 38u, (ushort)(c.V0));
		c.V0 = 17u;
		z.WriteU16(c.A1 + 50u, (ushort)(c.V0));
L_np3_B0C: 
		c.A1 = z.ReadU32(c.A1);
		if (c.A1 == 0u) {
			break;
		}
		c.A2 = c.A2 + 1u;
	}
	c.A2 = c.A2 + 1u;
	}
	// The frame block then advances the step.
	c.V0 = z.ReadU16(c.S0 + 44u);
	c.V0 = c.V0 + 1u;
	goto L_np3_B8C;
L_np3_A08: 
	c.V0 = z.ReadU16(c.S0 + 128u);
	c.V1 = z.ReadU16(c.S0 + 130u);
	c.V0 = c.V0 >> 1;
	long expr_SIGACTUAL = (long)((long)(int)(c.V0) * (long)(int)(c.V1));
	c.LO = (uint)expr_SIGACTUAL;
	c.HI = (uint)(expr_SIGACTUAL >> 32);
	c.S2 = 2148007936u;
	c.S2 = c.S2 - 4124u;
	c.S1 = c.S2;
	c.A0 = z.ReadU32(c.S0 + 124u);
	c.A2 = 0u;
	c.V0 = c.LO;
	if ((int)c.V0 <= 0) {
		z.WriteU16(c.SP + 40u, (ushort)(0));
	} else {
	z.WriteU16(c.SP + 40u, (ushort)(0));
	while (true) {
		Interrupts.Poll(c, m);
		z.WriteU8(c.S1, (byte)(0));
		c.V0 = z.ReadU16(c.S0 + 128u);
		c.V1 = z.ReadU16(c.S0 + 130u);
		c.V0 = c.V0 >> 1;
		long expr_SIGACTUAL2 = (long)((long)(int)(c.V0) * (long)(int)(c.V1));
		c.LO = (uint)expr_SIGACTUAL2;
		c.HI = (uint)(expr_SIGACTUAL2 >> 32);
		c.A2 = c.A2 + 1u;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
		if (c.V0 == 0u) {
			break;
		}
		c.S1 = c.S1 + 1u;
	}
	c.S1 = c.S1 + 1u;
	c.S1 = c.S2;
	}
	// Renders text from the pointer at +124 until a zero byte. Byte 1 resets the cursor at SP+40
	// and moves output to width*8 bytes past the buffer start. Any other byte goes to BlitChar
	// with the cursor, the output position and width/2, and BlitChar returns the next text
	// pointer.
	c.S3 = 1u;
	while (true) {
		Interrupts.Poll(c, m);
		c.V0 = z.ReadU8(c.A0);
		if (c.V0 == 0u) {
			c.A1 = 0u;
			break;
		}
		c.A1 = 0u;
		if (c.V0 != c.S3) {
			c.A1 = c.SP + 40u;
		} else {
		c.A1 = c.SP + 40u;
		c.V0 = z.ReadU16(c.S0 + 128u);
		c.A0 = c.A0 + 1u;
		z.WriteU16(c.SP + 40u, (ushort)(0));
		c.V0 = c.V0 << 3;
		c.S1 = c.S2 + c.V0;
		continue;
		}
		c.A3 = z.ReadU16(c.S0 + 128u);
		c.A2 = c.S1;
		c.A3 = c.A3 >> 1;
		c.RA = 2149318976u;
		BlitChar_np3(c, m);
		c.A0 = c.V0;
	}
	// The filled buffer is passed to LoadTPage for x 384 with the box width and height as stack
	// arguments. L_np3_B80 then advances the step and clears the counter at +134.
	c.A0 = c.S2;
	c.V0 = 384u;
	z.WriteU32(c.SP + 16u, c.V0);
	c.V0 = z.ReadU16(c.S0 + 128u);
	c.A2 = 0u;
	z.WriteU32(c.SP + 20u, c.V0);
	c.V0 = z.ReadU16(c.S0 + 130u);
	c.A3 = 0u;
	z.WriteU32(c.SP + 24u, c.V0);
	c.RA = 2149319024u;
	SoTN_main.LoadTPage(c, m);
	goto L_np3_B80;
L_np3_B14: 
	c.V0 = z.ReadU16(c.S0 + 134u);
	c.V1 = z.ReadU32(c.S0 + 100u);
	c.V0 = c.V0 + 1u;
	z.WriteU16(c.S0 + 134u, (ushort)(c.V0));
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.At = 2148007936u;
	c.At = c.At + c.V0;
	c.A1 = z.ReadU32(c.At + 28652u);
	if (c.A1 == 0u) {
		c.A2 = 0u;
	} else {
	c.A2 = 0u;
	while (true) {
		Interrupts.Poll(c, m);
		if (c.A2 == 0u) {
			// The top line's lower corners move down, and the other lines' upper corners move up,
			// by (height+8)*counter/8 rounded toward zero. With height 32 that is 5 at counter 1
			// and 40 at counter 8. The corner bytes drop by 16 each frame, from 128 to 0 after 8
			// frames.
			c.V0 = z.ReadU16(c.S0 + 130u);
			c.V1 = z.ReadU16(c.S0 + 134u);
			c.V0 = c.V0 + 8u;
			long expr_SIGACTUAL3 = (long)((long)(int)(c.V0) * (long)(int)(c.V1));
			c.LO = (uint)expr_SIGACTUAL3;
			c.HI = (uint)(expr_SIGACTUAL3 >> 32);
			c.V0 = c.LO;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 7u;
			}
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V1 = z.ReadU16(c.A1 + 10u);
			c.A0 = z.ReadU8(c.A1 + 18u);
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 - 16u;
			z.WriteU16(c.A1 + 46u, (ushort)(c.V1));
			z.WriteU16(c.A1 + 34u, (ushort)(c.V1));
			z.WriteU8(c.A1 + 18u, (byte)(c.A0));
			z.WriteU8(c.A1 + 6u, (byte)(c.A0));
		} else {
		c.V0 = z.ReadU16(c.S0 + 130u);
		c.V1 = z.ReadU16(c.S0 + 134u);
		c.V0 = c.V0 + 8u;
		long expr_SIGACTUAL4 = (long)((long)(int)(c.V0) * (long)(int)(c.V1));
		c.LO = (uint)expr_SIGACTUAL4;
		c.HI = (uint)(expr_SIGACTUAL4 >> 32);
		c.V0 = c.LO;
		if ((int)c.V0 < 0) {
			c.V0 = c.V0 + 7u;
		}
		c.V0 = (uint)((int)c.V0 >> 3);
		c.V1 = z.ReadU16(c.A1 + 34u);
		c.A0 = z.ReadU8(c.A1 + 41u);
		c.V1 = c.V1 - c.V0;
		c.A0 = c.A0 - 16u;
		z.WriteU16(c.A1 + 22u, (ushort)(c.V1));
		z.WriteU16(c.A1 + 10u, (ushort)(c.V1));
		z.WriteU8(c.A1 + 41u, (byte)(c.A0));
		z.WriteU8(c.A1 + 29u, (byte)(c.A0));
		}
		c.A1 = z.ReadU32(c.A1);
		if (c.A1 == 0u) {
			break;
		}
		c.A2 = c.A2 + 1u;
	}
	c.A2 = c.A2 + 1u;
	}
	// After 8 frames the step advances and the counter is reset; before that, the block just
	// returns.
	c.V1 = z.ReadU16(c.S0 + 134u);
	c.V0 = 8u;
	if (c.V1 != c.V0) {
		goto L_np3_BE0;
	}
L_np3_B80: 
	c.V0 = z.ReadU16(c.S0 + 44u);
	z.WriteU16(c.S0 + 134u, (ushort)(0));
	c.V0 = c.V0 + 1u;
L_np3_B8C: 
	z.WriteU16(c.S0 + 44u, (ushort)(c.V0));
	goto L_np3_BE0;
L_np3_C04: 
	c.V1 = z.ReadU32(c.S0 + 100u);
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.At = 2148007936u;
	c.At = c.At + c.V0;
	z.WriteU16(c.At + 28702u, (ushort)(0));
	c.V0 = z.ReadU16(c.S0 + 134u);
	c.V0 = c.V0 + 1u;
	z.WriteU16(c.S0 + 134u, (ushort)(c.V0));
	c.V1 = z.ReadU16(c.S0 + 134u);
	c.V0 = z.ReadU16(c.S0 + 48u);
	c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
	if (c.V0 != 0u) {
		c.A0 = c.S0;
		c.RA = 2149319380u;
		DestroyEntity_np3(c, m);
	}
	}
L_np3_BE0: 
	c.RA = z.ReadU32(c.SP + 72u);
	c.S3 = z.ReadU32(c.SP + 68u);
	c.S2 = z.ReadU32(c.SP + 64u);
	c.S1 = z.ReadU32(c.SP + 60u);
	c.S0 = z.ReadU32(c.SP + 56u);
	c.SP = c.SP + 80u;
	return;
	}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_np3(CpuContext c, IMemory m) {
	PSMemory z = (PSMemory)m;
	// Reads pairs of 16-bit offsets at A0 until a halfword equal to 255. S1 collects one bit per
	// pair, and S2 keeps A1, whose low byte chooses whether x offsets are added or subtracted.
	c.SP = c.SP - 88u;
	z.WriteU32(c.SP + 72u, c.S0);
	c.S0 = c.A0;
	z.WriteU32(c.SP + 76u, c.S1);
	c.S1 = 0u;
	z.WriteU32(c.SP + 80u, c.S2);
	c.S2 = c.A1;
	c.V0 = 255u;
	z.WriteU32(c.SP + 84u, c.RA);
	goto L_np3_D88;
L_np3_CA8: 
	Interrupts.Poll(c, m);
	// With a zero low byte, the x offset is subtracted from the base x at +2 of the structure
	// whose pointer sits at a fixed address; otherwise it is added. S1 shifts left first, so
	// earlier pairs end up in higher bits.
	if (c.V0 == 0u) {
		c.S1 = c.S1 << 1;
	} else {
	c.S1 = c.S1 << 1;
	c.V0 = 2147942400u;
	c.V0 = z.ReadU32(c.V0 - 15432u);
	c.V0 = z.ReadU16(c.V0 + 2u);
	c.S0 = c.S0 + 2u;
	c.V0 = c.V0 + c.A0;
	goto L_np3_CD8;
	}
	c.V0 = 2147942400u;
	c.V0 = z.ReadU32(c.V0 - 15432u);
	c.V1 = z.ReadU16(c.S0);
	c.V0 = z.ReadU16(c.V0 + 2u);
	c.S0 = c.S0 + 2u;
	c.V0 = c.V0 - c.V1;
L_np3_CD8: 
	c.A0 = c.V0;
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	c.V0 = 2147942400u;
	c.V0 = z.ReadU32(c.V0 - 15432u);
	c.A2 = c.SP + 16u;
	c.A1 = z.ReadU16(c.V0 + 6u);
	c.V0 = z.ReadU16(c.S0);
	c.A3 = 0u;
	c.A1 = c.A1 + c.V0;
	c.A1 = c.A1 << 16;
	c.V0 = 2147745792u;
	c.V0 = z.ReadU32(c.V0 - 14404u);
	c.A1 = (uint)((int)c.A1 >> 16);
	c.RA = 2149319576u;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = z.ReadU32(c.SP + 16u);
	c.V0 = c.V0 & 1u;
	if (c.V0 == 0u) {
		c.S0 = c.S0 + 2u;
	} else {
	c.S0 = c.S0 + 2u;
	c.S1 = c.S1 | 1u;
	}
	c.V0 = 255u;
L_np3_D88: 
	c.V1 = (uint)(short)z.ReadU16(c.S0);
	c.A0 = z.ReadU16(c.S0);
	if (c.V1 != c.V0) {
		c.V0 = c.S2 & 255u;
		goto L_np3_CA8;
	}
	c.V0 = c.S2 & 255u;
	// Only the low 8 bits are returned, so with more than 8 pairs the earliest ones are lost. For
	// example, hits on pairs 1 and 3 of three give 0b101 = 5.
	c.V0 = c.S1 & 255u;
	c.RA = z.ReadU32(c.SP + 84u);
	c.S2 = z.ReadU32(c.SP + 80u);
	c.S1 = z.ReadU32(c.SP + 76u);
	c.S0 = z.ReadU32(c.SP + 72u);
	c.SP = c.SP + 88u;
	return;
	}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_np3(CpuContext c, IMemory m) {
	PSMemory z = (PSMemory)m;
	// Step 0 initializes and snapshots the halfword at +38 of the object pointed to by +128 into
	// +140. It then continues into the step 1 logic in the same frame; other steps return at once.
	c.SP = c.SP - 32u;
	z.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	z.WriteU32(c.SP + 24u, c.RA);
	z.WriteU32(c.SP + 20u, c.S1);
	c.V1 = z.ReadU16(c.S0 + 44u);
	if (c.V1 == 0u) {
		c.V0 = 1u;
	} else {
	c.V0 = 1u;
	if (c.V1 != c.V0) {
		goto L_np3_D94;
	}
	goto L_np3_CE0;
	}
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2680u;
	c.RA = 2149319720u;
	InitializeEntity_np3(c, m);
	c.V0 = z.ReadU32(c.S0 + 128u);
	c.V0 = z.ReadU16(c.V0 + 38u);
	z.WriteU16(c.S0 + 140u, (ushort)(c.V0));
L_np3_CE0: 
	c.V0 = z.ReadU8(c.S0 + 124u);
	c.V1 = c.V0 + 1u;
	c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
	if (c.V0 != 0u) {
		z.WriteU8(c.S0 + 124u, (byte)(c.V1));
	} else {
	z.WriteU8(c.S0 + 124u, (byte)(c.V1));
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 10152u;
	c.A1 = c.A0 + 6016u;
	c.RA = 2149319780u;
	AllocEntity_np3(c, m);
	c.S1 = c.V0;
	if (c.S1 == 0u) {
		c.A0 = 2u;
	} else {
	// The child is created from this object with 2, then given step 2, a fixed update address at
	// +40 and this object's parameter at +48.
	c.A0 = 2u;
	c.A1 = c.S0;
	c.A2 = c.S1;
	c.RA = 2149319804u;
	CreateEntityFromEntity_np3(c, m);
	c.V0 = 2u;
	z.WriteU16(c.S1 + 38u, (ushort)(c.V0));
	c.V0 = 2149318656u;
	c.V0 = c.V0 - 6296u;
	z.WriteU32(c.S1 + 40u, c.V0);
	c.V0 = z.ReadU16(c.S0 + 48u);
	z.WriteU16(c.S1 + 48u, (ushort)(c.V0));
	}
	z.WriteU8(c.S0 + 124u, (byte)(0));
	}
	// Copies the position halfwords +2 and +6 from the object at +128. Destroys itself once that
	// object's +38 differs from the value saved at +140.
	c.V0 = z.ReadU32(c.S0 + 128u);
	c.V1 = z.ReadU32(c.S0 + 128u);
	c.V0 = z.ReadU16(c.V0 + 2u);
	z.WriteU16(c.S0 + 2u, (ushort)(c.V0));
	c.V0 = z.ReadU16(c.V1 + 6u);
	c.V1 = z.ReadU32(c.S0 + 128u);
	z.WriteU16(c.S0 + 6u, (ushort)(c.V0));
	c.V1 = z.ReadU16(c.V1 + 38u);
	c.V0 = z.ReadU16(c.S0 + 140u);
	if (c.V1 != c.V0) {
		c.A0 = c.S0;
		c.RA = 2149319900u;
		DestroyEntity_np3(c, m);
	}
L_np3_D94: 
	c.RA = z.ReadU32(c.SP + 24u);
	c.S1 = z.ReadU32(c.SP + 20u);
	c.S0 = z.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
	return;
	}

    }
}
