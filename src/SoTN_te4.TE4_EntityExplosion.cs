/*
 * Three per-call entity routines work on a record whose address arrives in A0 and stays in S0 for
 * the whole call. Fields sit at fixed byte offsets and are read and written through PSMemory. The
 * halfword at +0x2C holds the step that picks what a call does. At step 0 each routine calls
 * TE4_InitializeEntity with its own address and seeds fields from the parameter halfword at +0x30
 * or from tables; later calls move, animate or count the entity down and end in TE4_DestroyEntity
 * when done. Each routine saves S0, RA and any other S registers it uses in a stack frame and
 * restores them on the normal exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{


    public static partial class SoTN_te4
    {
        /// <summary>
        /// At step 0 it sets up the entity from its parameter; on every later call it adds the word
        /// at +12 to the word at +4 and runs TE4_AnimateEntity, destroying the entity when that
        /// returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityExplosion(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            // The 0x18-byte frame holds S0 at +0x10 and RA at +0x14, which are read back at the
            // end.
            c.SP = c.SP - 0x18;
	        ms.WriteU32(c.SP + 0x0010, c.S0);
	        c.S0 = c.A0;
	        ms.WriteU32(c.SP + 0x0014, c.RA);
	        // Zero takes the setup path. This method never writes +0x2C itself.
	        c.V0 = ms.ReadU16(c.S0 + 0x002C);
	        if (c.V0 == 0)
	        {
	        	c.A0 = 0x80180000;
	        	c.A0 = c.A0 + 0x08B4;
	        	c.RA = 0x801C4CC8;
	        	TE4_InitializeEntity(c, m);
	        	c.V0 = 0x00000002;
	        	ms.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
	        	c.V0 = ms.ReadU16(c.S0 + 0x0030);
	        	c.V1 = 0x00000030;
	        	ms.WriteU16(c.S0 + 0x0050, 0x0000);
	        	ms.WriteU16(c.S0 + 0x0052, 0x0000);
	        	// Bits 4-7 of the parameter decide byte +0x18: nonzero ends with 0x10 there and
	        	// 0x8195 in halfword +0x16, zero leaves 0x30.
	        	c.V0 = c.V0 & 0x00F0;
	        	if (c.V0 == 0)
	        	{
	        		ms.WriteU8(c.S0 + 0x0018, (byte)c.V1);
	        	}
	        	else
	        	{
	        		ms.WriteU8(c.S0 + 0x0018, (byte)c.V1);
	        		c.V0 = 0x8195;
	        		ms.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
	        		c.V0 = 0x00000010;
	        		ms.WriteU8(c.S0 + 0x0018, (byte)c.V0);
	        	}
	        	c.V0 = ms.ReadU16(c.S0 + 0x0030);
	        	// A nonzero high byte goes to +0x24, so parameter 0x0213 stores 2; a zero high
	        	// byte leaves +0x24 untouched.
	        	c.V0 = c.V0 & 0xFF00;
	        	if (c.V0 == 0)
	        	{
	        		c.V0 = c.V0 >> 8;
	        	}
	        	else
	        	{
	        		c.V0 = c.V0 >> 8;
	        		ms.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
	        	}
	        	// The parameter is cut to its low nibble and written back, so every later read of
	        	// +0x30 (as +48 below) gives 0..15; 0x0213 becomes 3.
	        	c.V0 = ms.ReadU16(c.S0 + 0x0030);
	        	c.V0 = c.V0 & 0x000F;
	        	ms.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
	        	c.V0 = ms.ReadU16(c.S0 + 0x0030);
	        	// The nibble times 4 picks a word from the table at 0x80181570 for +12; nibble 3
	        	// reads 0x8018157C.
	        	c.V0 = c.V0 << 2;
	        	c.At = 0x80180000;
	        	c.At = c.At + c.V0;
	        	c.V0 = ms.ReadU32(c.At + 0x1570);
	        	ms.WriteU32(c.S0 + 12, c.V0);
	        }
	        else
	        {
	        	c.V0 = ms.ReadU32(c.S0 + 4);
	        	c.A0 = ms.ReadU32(c.S0 + 12);
	        	c.V1 = ms.ReadU16(c.S0 + 48);
	        	c.V0 = c.V0 + c.A0;
	        	// +48 is the field masked to 0..15 at setup, so this picks one of 16 words
	        	// starting at 0x8018161C, passed with the entity to TE4_AnimateEntity.
	        	c.V1 = c.V1 << 2;
	        	ms.WriteU32(c.S0 + 4, c.V0);
	        	c.At = 0x80180000;
	        	c.At = c.At + c.V1;
	        	c.A0 = ms.ReadU32(c.At + 0x161C);
                c.A1 = c.S0;
	        	c.RA = 0x801C4D70;
	        	TE4_AnimateEntity(c, m);
	        	if (c.V0 == 0)
	        	{
	        		// A0 was overwritten by the table word, so the entity address is reloaded from
	        		// S0.
	        		c.A0 = c.S0;
	        		c.RA = 0x801C4D80;
	        		TE4_DestroyEntity(c, m);
	        	}
	        }
	        c.RA = ms.ReadU32(c.SP + 0x0014);
	        c.S0 = ms.ReadU32(c.SP + 0x0010);
	        c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// At step 0 it fills +8 and +12 from a pair of signed halfwords chosen by byte +0x80; on
        /// later calls it runs TE4_FallEntity and func_801C2B70 while the signed halfword at +6 is
        /// below 0xF1, and destroys the entity otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_Unreferenced_MAD_ST0_func(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            c.SP = c.SP - 0x18;
	        ms.WriteU32(c.SP + 0x0010, c.S0);
	        c.S0 = c.A0;
	        ms.WriteU32(c.SP + 0x0014, c.RA);
	        c.V0 = ms.ReadU16(c.S0 + 0x002C);
	        if (c.V0 != 0x00000000)
	        {
	        	// The compare is signed, so negative values also count as below 0xF1. A0 still
	        	// holds the entity address from entry for whichever callee runs.
	        	c.V0 = (uint)(short)ms.ReadU16(c.S0 + 0x0006);
	        	c.V0 = (uint)((int)c.V0 < 0xF1 ? 1 : 0);
	        	if (c.V0 == 0)
	        	{
	        		c.RA = 0x801C4DD0;
	        		TE4_DestroyEntity(c, m);
	        	}
	        	else
	        	{
	        		c.RA = 0x801C4DE0;
	        		TE4_FallEntity(c, m);
	        		c.RA = 0x801C4DE8;
	        		func_801C2B70(c, m);
	        	}

	        }
	        else
	        {
	        	c.A0 = 0x80180000;
	        	c.A0 = c.A0 + 0x089C;
	        	c.RA = 0x801C4E00;
	        	TE4_InitializeEntity(c, m);
	        	// Byte +0x80 indexes 4-byte entries at 0x80181630, each two halfwords; index 2
	        	// reads 0x80181638 and 0x8018163A. Both are sign-extended, so 0xFFFE is stored as
	        	// 0xFFFFFFFE.
	        	c.V0 = ms.ReadU8(c.S0 + 0x0080);
	        	c.V1 = ms.ReadU8(c.S0 + 0x007C);
	        	c.V0 = c.V0 << 2;
	        	ms.WriteU16(c.S0 + 0x0056, (ushort)c.V1);
	        	c.At = 0x80180000;
	        	c.At = c.At + c.V0;
	        	c.V1 = (uint)(short)ms.ReadU16(c.At + 0x1630);
	        	c.V0 = ms.ReadU8(c.S0 + 0x0080);
	        	c.V0 = c.V0 << 2;
	        	ms.WriteU32(c.S0 + 8, c.V1);
	        	c.At = 0x80180000;
	        	c.At = c.At + c.V0;
	        	c.V0 = (uint)(short)ms.ReadU16(c.At + 0x1632);
	        	c.V1 = ms.ReadU16(c.S0 + 48);
	        	// A nonzero parameter also decrements halfword +0x24, wrapping 0 to 0xFFFF.
	        	if (c.V1 == 0)
	        	{
	        		ms.WriteU32(c.S0 + 12, c.V0);
	        	}
	        	else
	        	{
	        		ms.WriteU32(c.S0 + 12, c.V0);
	        		c.V0 = ms.ReadU16(c.S0 + 0x0024);
	        		c.V0 = c.V0 - 1;
	        		ms.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
	        	}
	        }
	        c.RA = ms.ReadU32(c.SP + 0x0014);
	        c.S0 = ms.ReadU32(c.SP + 0x0010);
	        c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Steps 0-5 are looked up in a table of code addresses and run as the inline cases below;
        /// steps 6 and up go straight to the shared tail. From step 2 onward the tail keeps a
        /// 52-byte record, whose index is stored at +0x64, placed around the entity and alternates
        /// its bytes while +0x7C counts down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityEquipItemDrop(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            c.SP = c.SP - 0x58;
	        ms.WriteU32(c.SP + 0x0038, c.S0);
	        c.S0 = c.A0;
	        ms.WriteU32(c.SP + 0x0050, c.RA);
	        ms.WriteU32(c.SP + 0x004C, c.S5);
	        ms.WriteU32(c.SP + 0x0048, c.S4);
	        ms.WriteU32(c.SP + 0x0044, c.S3);
	        ms.WriteU32(c.SP + 0x0040, c.S2);
	        ms.WriteU32(c.SP + 0x003C, c.S1);
	        // S2 keeps the parameter without bit 15 for the whole call; bit 15 is still tested
	        // later at +0x30.
	        c.V0 = ms.ReadU16(c.S0 + 0x0030);
	        c.V1 = ms.ReadU16(c.S0 + 0x002C);
	        if (c.V1 == 0)
	        {
	        	c.S2 = c.V0 & 0x7FFF;
	        }
	        else
	        {
	        	c.S2 = c.V0 & 0x7FFF;
	        	// For steps 1-4 a nonzero byte at +0x48 forces the step to 5 before dispatch. Step
	        	// 0 and steps 5 and up are left as they are.
	        	c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
	        	if (c.V0 == 0)
	        	{
	        		c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
                    goto skip_1;
	        	}
	        	
	        	c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
	        	c.V0 = ms.ReadU8(c.S0 + 0x0048);
	        	if (c.V0 == 0)
	        	{
	        		c.V0 = 0x00000005;
	        	}
	        	else
	        	{
	        		c.V0 = 0x00000005;
	        		ms.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
	        		c.V1 = ms.ReadU16(c.S0 + 0x002C);
	        	}
	        }
	        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            skip_1: if (c.V0 == 0)
	        {
	        	c.V0 = c.V1 << 2;
	        }
	        else
	        {
	        	c.V0 = c.V1 << 2;
	        	// Step times 4 indexes the address table at 0x801BDC54 (0x801C0000 - 0x23AC); six
	        	// known targets map to the labels below.
	        	c.At = 0x801C0000;
	        	c.At = c.At + c.V0;
	        	c.V0 = ms.ReadU32(c.At - 0x23AC);
	        	var lookup = c.V0;
	        	if (lookup <= 0x801C50E4) {
					if (lookup == 0x801C4EF0){
						goto case_0x801c4ef0;
					}
					if (lookup == 0x801C4F08){
						goto case_0x801c4f08;
					}
					if (lookup == 0x801C50E4){
						goto case_0x801c50e4;
					}
					goto switch_v0_default;
				}
				if (lookup == 0x801C51C8){
					goto case_0x801c51c8;
				}
				if (lookup == 0x801C5214){
					goto case_0x801c5214;
				}
				if (lookup == 0x801C5284){
					goto case_0x801c5284;
				}
				// Any other address goes to Dispatcher.Call, and the method returns at once,
				// skipping both the shared tail and the register restore.
				switch_v0_default: ;
				Dispatcher.Call(c, m, c.V0);
				return;
				case_0x801c4ef0: ;
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0x08A8;
				c.RA = 0x801C4F00;
				TE4_InitializeEntity(c, m);
				ms.WriteU16(c.S0 + 0x007C, 0);
				goto switch_v0_finish;
				case_0x801c4f08: ;
				// Calls the routine whose address is stored at 0x8003C6B8 with the signed
				// halfwords at +2 and +6, A3 = 0 and a result buffer at SP+0x10. Any of the low
				// three bits set in the buffer's first word sends the entity to TE4_DestroyEntity.
				c.A2 = c.SP + 0x0010;
				c.A0 = (uint)(short)ms.ReadU16(c.S0 + 0x0002);
				c.A1 = (uint)(short)ms.ReadU16(c.S0 + 0x0006);
				c.V0 = 0x80040000;
				c.V0 = ms.ReadU32(c.V0 - 0x3948);
				c.A3 = 0;
				c.RA = 0x801C4F28;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ms.ReadU32(c.SP + 0x0010);
				c.V0 = c.V0 & 0x00000007;
				if (c.V0 != 0)
				{
					c.S1 = 0;
					goto loc_801c2b30;
				}
				
				// Scans the 32 halfwords at 0x801D9560 for the first zero. The <<16 then >>15
				// turns S1 into the byte offset 2*S1. If none is zero, S1 ends at 32.
				c.S1 = 0;
				c.S5 = 0x801E0000;
				c.S5 = c.S5 - 0x6AA0;
				c.V0 = c.S1 << 16;
				while(true) {
					Interrupts.Poll(c, m);
					c.V0 = (uint)((int)c.V0 >> 15);
					
					c.V0 = c.V0 + c.S5;
					c.V0 = ms.ReadU16(c.V0);
					if (c.V0 == 0)
					{
						c.V0 = c.S1 + 1;
						goto loc_801c283c;
					}
					
					c.V0 = c.S1 + 1;
					c.S1 = c.V0;
					c.V0 = c.S1 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
					if (c.V0 == 0)
					{
						break;
					}
					
					c.V0 = c.S1 << 16;
				}
				
				c.V0 = c.S1 << 16;
				loc_801c283c: ;
				c.V0 = c.S1 << 16;
				
				c.S4 = (uint)((int)c.V0 >> 16);
				// Index 32 (no free slot), or -1 from the routine at 0x8003C6B4 called with A0 = 4
				// and A1 = 1, destroys the entity and jumps past the shared tail.
				c.V0 = (uint)((int)c.S4 < 0x20 ? 1 : 0);
				if (c.V0 == 0)
				{
					c.A0 = 0x00000004;
				}
				else
				{
					c.A0 = 0x00000004;
					c.V0 = 0x80040000;
					c.V0 = ms.ReadU32(c.V0 - 0x394C);
					c.A1 = 0x00000001;
					c.RA = 0x801C4FA0;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = c.V0 << 16;
					
					c.S3 = (uint)((int)c.V0 >> 16);
					c.V0 = 0xFFFFFFFF;
					if (c.S3 != c.V0)
					{
						c.V1 = 0x00800000;
						goto loc_801c2944;
					}
					
					c.V1 = 0x00800000;
				}
				c.A0 = c.S0;
				c.RA = 0x801C4FBC;
				TE4_DestroyEntity(c, m);
				goto function_end;
				loc_801c2944: ;
				// On success the returned index is kept at +0x64 and bit 0x00800000 is set at
				// +0x34. The slot gets 0x1E0, so later scans pass over it.
				c.V0 = ms.ReadU32(c.S0 + 0x0034);
				ms.WriteU32(c.S0 + 0x0064, c.S3);
				c.V0 = c.V0 | c.V1;
				ms.WriteU32(c.S0 + 0x0034, c.V0);
				c.V0 = c.S4 << 1;
				c.V0 = c.V0 + c.S5;
				c.V1 = 0x01E0;
				ms.WriteU16(c.V0, (ushort)c.V1);
				// Ids below 0xAD use 52-byte entries from the table pointed to by 0x8003C72C, with
				// 13*id built as (id*3)<<2 plus id and then shifted left by 2, and read halfwords
				// +0x2C/+0x2E. Larger ids subtract 0xAD and use 32-byte entries via 0x8003C730,
				// reading +0x18/+0x1A; id 0xAF gives offset 0x40.
				c.V1 = c.S2 & 0xFFFF;
				c.V0 = (uint)(c.V1 < 0xAD ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V0 = c.V1 << 1;
				}
				else
				{
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.V1 = 0x80040000;
					c.V1 = ms.ReadU32(c.V1 - 0x38D4);
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.A0 = ms.ReadU16(c.V0 + 0x002C);
					c.A1 = ms.ReadU16(c.V0 + 0x002E);
					goto loc_801c297c;
				}
				
				c.S2 = c.S2 - 0xAD;
				c.V0 = c.S2 & 0xFFFF;
				
				c.V1 = 0x80040000;
				c.V1 = ms.ReadU32(c.V1 - 0x38D0);
				c.V0 = c.V0 << 5;
				
				c.V0 = c.V0 + c.V1;
				c.A0 = ms.ReadU16(c.V0 + 0x0018);
				c.A1 = ms.ReadU16(c.V0 + 0x001A);
				// The two halfwords and the slot index S4 go to the routine at 0x8003C728.
				loc_801c297c: ;
				c.V0 = 0x80040000;
				c.V0 = ms.ReadU32(c.V0 - 0x38D8);
				c.A2 = c.S4;
				c.RA = 0x801C5054;
				Dispatcher.Call(c, m, c.V0);
				// S3*52 locates the record in the array at 0x80086A9C; S3 = 3 gives 0x80086B38.
				c.V0 = c.S3 << 1;
				c.V0 = c.V0 + c.S3;
				
				c.V0 = c.V0 << 2;
				
				c.V0 = c.V0 + c.S3;
				
				c.V0 = c.V0 << 2;
				
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 0x6A9C;
				c.A3 = c.V0 + c.V1;
				// Bits 0-2 of the slot index are scaled by 16 and bits 3-4 by 2; slot 10 yields
				// bytes 0x21/0x2F and 0x91/0x9F, and halfword +0xE becomes 0x1D0 + slot.
				c.V1 = c.S1;
				
				c.A0 = c.V1 & 0x0007;
				c.A0 = c.A0 << 4;
				
				c.A1 = c.A0 | 0x0001;
				c.A0 = c.A0 | 0x000F;
				c.V1 = c.V1 & 0x0018;
				
				c.V1 = c.V1 << 1;
				c.A2 = c.V1 | 0x0081;
				c.V1 = c.V1 | 0x008F;
				c.V0 = 0x001A;
				
				ms.WriteU16(c.A3 + 0x001A, (ushort)c.V0);
				c.V0 = c.S1 + 0x01D0;
				ms.WriteU8(c.A3 + 0x0031, (byte)c.V1);
				ms.WriteU8(c.A3 + 0x0025, (byte)c.V1);
				c.V1 = 0x0080;
				ms.WriteU16(c.A3 + 0xE, (ushort)c.V0);
				c.V0 = 0x0006;
				ms.WriteU8(c.A3 + 0x0024, (byte)c.A1);
				ms.WriteU8(c.A3 + 0x000C, (byte)c.A1);
				ms.WriteU8(c.A3 + 0x0030, (byte)c.A0);
				ms.WriteU8(c.A3 + 0x0018, (byte)c.A0);
				ms.WriteU8(c.A3 + 0x0019, (byte)c.A2);
				ms.WriteU8(c.A3 + 0x000D, (byte)c.A2);
				ms.WriteU16(c.A3 + 0x0026, (ushort)c.V1);
				ms.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
				// Sets +0x7C to 0x80 to start the shared-tail countdown, then advances the step by
				// one.
				c.V0 = ms.ReadU16(c.S0 + 0x002C);
				ms.WriteU16(c.S0 + 0x007C, (ushort)c.V1);
				goto loc_state_next;
				case_0x801c50e4: ;
				// Only when the word at +8 is negative is a probe made at +6 minus 7; result bits
				// in 0x5 clear +0xC.
				c.V0 = ms.ReadU32(c.S0 + 0x0008);
				if ((int)c.V0 >= 0)
				{
					c.A2 = c.SP + 0x0010;
				}
				else
				{
					
					c.A2 = c.SP + 0x0010;
					c.A3 = 0;
					c.A0 = (uint)(short)ms.ReadU16(c.S0 + 0x0002);
					c.A1 = (uint)(short)ms.ReadU16(c.S0 + 0x0006);
					c.V0 = 0x80040000;
					c.V0 = ms.ReadU32(c.V0 - 0x3948);
					c.A1 = c.A1 - 7;
					c.RA = 0x801C5114;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = ms.ReadU32(c.SP + 0x0010);
					c.V0 = c.V0 & 0x00000005;
					if (c.V0 != 0)
					{
						ms.WriteU32(c.S0 + 0x000C, 0);
					}
				}
				
				c.RA = 0x801C5134;
				func_801C2B70(c, m);
				// A second probe runs at +6 plus 7. If it reports bits in 0x5 and +0xC is
				// positive, it zeroes +8 and +0xC, moves +6 by the halfword at SP+0x28 (buffer
				// offset 0x18), sets byte +0x80 to 0xF0 and advances the step instead of calling
				// TE4_FallEntity.
				c.A2 = c.SP + 0x0010;
				c.A3 = 0;
				c.A0 = (uint)(short)ms.ReadU16(c.S0 + 0x0002);
				c.A1 = (uint)(short)ms.ReadU16(c.S0 + 0x0006);
				c.V0 = 0x80040000;
				c.V0 = ms.ReadU32(c.V0 - 0x3948);
				c.A1 = c.A1 + 7;
				c.RA = 0x801C5158;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ms.ReadU32(c.SP + 0x0010);
				c.V0 = c.V0 & 0x00000005;
				if (c.V0 != 0)
				{
					c.V0 = ms.ReadU32(c.S0 + 0x000C);
					if ((int)c.V0 <= 0)
					{
						c.V0 = 0x00F0;
					}
					else
					{
						c.V0 = 0x00F0;
						ms.WriteU32(c.S0 + 0x0008, 0);
						ms.WriteU32(c.S0 + 0x000C, 0);
						c.A0 = ms.ReadU16(c.SP + 0x0028);
						c.V1 = ms.ReadU16(c.S0 + 0x002C);
						ms.WriteU8(c.S0 + 0x0080, (byte)c.V0);
						c.V0 = ms.ReadU16(c.S0 + 0x0006);
						c.V1 = c.V1 + 1;
						c.V0 = c.V0 + c.A0;
						ms.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
						ms.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
						goto loc_801c2e50;
					}
					
				}
				
				c.RA = 0x801C51B0;
				TE4_FallEntity(c, m);
				loc_801c2e50: ;
				// Both outcomes end with a call to 0x801C3978 with A0 = 0x80181568 and A1 = 2.
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0x1568;
				c.A1 = 0x00000002;
				c.RA = 0x801C51C0;
				Dispatcher.Call(c, m, 0x801C3978);
				goto switch_v0_finish;
				case_0x801c51c8: ;
				c.A0 = 1;
				c.RA = 0x801C51D0;
				TE4_PrizeDropFall2(c, m);
				// Bit 15 of the parameter keeps the entity in this step. Otherwise byte +0x80
				// counts down, taking 240 calls from 0xF0, then reloads 0x50 and advances.
				c.V0 = ms.ReadU16(c.S0 + 0x0030);
				
				c.V0 = c.V0 & 0x8000;
				if (c.V0 != 0)
				{
					goto switch_v0_finish;
				}
				c.V0 = ms.ReadU8(c.S0 + 0x0080);
				
				c.V0 = c.V0 - 1;
				ms.WriteU8(c.S0 + 0x0080, (byte)c.V0);
				c.V0 = c.V0 & 0x00FF;
				if (c.V0 != 0)
				{
					c.V1 = 0x0050;
					goto switch_v0_finish;
				}
				c.V1 = 0x0050;
				c.V0 = ms.ReadU16(c.S0 + 0x002C);
				ms.WriteU8(c.S0 + 0x0080, (byte)c.V1);
				loc_state_next: ;
				c.V0 = c.V0 + 1;
				ms.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
				goto switch_v0_finish;
				case_0x801c5214: ;
				c.A0 = 1;
				c.RA = 0x801C521C;
				TE4_PrizeDropFall2(c, m);
				// Adding 0xFF decrements the byte by one. Reaching 0 destroys the entity;
				// otherwise bit 1 of the new count sets halfword +0x32 of the +0x64 record to 8 or
				// 2, switching every two calls.
				c.V0 = ms.ReadU8(c.S0 + 0x0080);
				c.A0 = c.V0 + 0xFF;
				
				c.V0 = c.A0;
				ms.WriteU8(c.S0 + 0x0080, (byte)c.V0);
				c.V0 = c.V0 & 0x00FF;
				if (c.V0 == 0)
				{
					goto loc_801c2b30;
				}
				
				c.V1 = ms.ReadU32(c.S0 + 0x0064);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 0x6A9C;
				c.A3 = c.V0 + c.V1;
				c.V0 = c.A0 & 2;
				if (c.V0 == 0)
				{
					c.V0 = 8;
				}
				else
				{
					c.V0 = 8;
					ms.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
					goto switch_v0_finish;
				}
				
				c.V0 = 0x00000002;

				ms.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
				goto switch_v0_finish;
				case_0x801c5284: ;
				// When the word at 0x80096EC0 is set, the routine at 0x8003C6B0 is called with the
				// word at 0x80096EC4 and the flag is cleared.
				c.S1 = 0x80090000;
				c.S1 = c.S1 + 0x6EC0;
				c.V0 = ms.ReadU32(c.S1);
				if (c.V0 != 0)
				{
					c.A0 = 0x80090000;
					c.A0 = ms.ReadU32(c.A0 + 0x6EC4);
					c.V0 = 0x80040000;
					c.V0 = ms.ReadU32(c.V0 - 0x3950);
					c.RA = 0x801C52B8;
					Dispatcher.Call(c, m, c.V0);
					ms.WriteU32(c.S1, 0);
				}
				
				c.V0 = 0x80040000;
				c.V0 = ms.ReadU32(c.V0 - 0x3928);
				c.A0 = 0x672;
				c.RA = 0x801C52D0;
				Dispatcher.Call(c, m, c.V0);
				// Repeats the setup lookup with A1 = 0 or 2, passes the adjusted id and A1 to the
				// routine at 0x8003C748, then calls 0x801C1BA0 with the entry's first word and 1
				// before destroying the entity.
				c.A0 = c.S2 & 0xFFFF;
				c.V0 = (uint)(c.A0 < 0xAD ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V0 = c.A0 << 1;
				}
				else
				{
					c.V0 = c.A0 << 1;
					c.A1 = 0;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V1 = 0x80040000;
					c.V1 = ms.ReadU32(c.V1 - 0x38D4);
					c.V0 = c.V0 << 2;
					
					goto loc_801c2b04;
				}
				
				c.S2 = c.S2 - 0xAD;
				c.A0 = c.S2 & 0xFFFF;
				
				c.A1 = 0x00000002;
				c.V1 = 0x80040000;
				c.V1 = ms.ReadU32(c.V1 - 0x38D0);
				c.V0 = c.A0 << 5;
				
				loc_801c2b04: ;
				c.V0 = c.V0 + c.V1;
				c.V1 = 0x80040000;
				c.V1 = ms.ReadU32(c.V1 - 0x38B8);
				
				c.S1 = ms.ReadU32(c.V0);
				c.RA = 0x801C5330;
				Dispatcher.Call(c, m, c.V1);
				c.A0 = c.S1;
				c.A1 = 0x00000001;
				c.RA = 0x801C533C;
				Dispatcher.Call(c, m, 0x801C1BA0);
				loc_801c2b30: ;
				c.A0 = c.S0;
				c.RA = 0x801C5344;
				TE4_DestroyEntity(c, m);
				switch_v0_finish: ;
	        }
	        
	        // The shared tail also runs after TE4_DestroyEntity at loc_801c2b30 and for steps 6
	        // and up. From step 2, the +0x64 record gets four coordinate pairs 12 bytes apart: the
	        // +2 and +6 values each offset by plus or minus 7.
	        c.V0 = ms.ReadU16(c.S0 + 0x002C);
	        
	        c.V0 = (uint)(c.V0 < 0x00000002 ? 1 : 0);
	        if (c.V0 == 0)
	        {
	        	c.V1 = ms.ReadU32(c.S0 + 0x0064);
	        	c.A0 = 0x80080000;
	        	c.A0 = c.A0 + 0x6A9C;
	        	c.V0 = c.V1 << 1;
	        	c.V0 = c.V0 + c.V1;
	        	c.V0 = c.V0 << 2;
	        	c.V0 = c.V0 + c.V1;
	        	c.V0 = c.V0 << 2;
	        	c.V1 = ms.ReadU16(c.S0 + 0x0002);
	        	c.A3 = c.V0 + c.A0;
	        	c.V0 = c.V1 - 7;
	        	c.V1 = c.V1 + 7;
	        	ms.WriteU16(c.A3 + 0x0020, (ushort)c.V0);
	        	ms.WriteU16(c.A3 + 0x0008, (ushort)c.V0);
	        	ms.WriteU16(c.A3 + 0x002C, (ushort)c.V1);
	        	ms.WriteU16(c.A3 + 0x0014, (ushort)c.V1);
	        	c.V0 = ms.ReadU16(c.S0 + 0x0006);
	        	c.V1 = c.V0 - 7;
	        	c.V0 = c.V0 + 7;
	        	ms.WriteU16(c.A3 + 0x0016, (ushort)c.V1);
	        	ms.WriteU16(c.A3 + 0x000A, (ushort)c.V1);
                ms.WriteU16(c.A3 + 0x002E, (ushort)c.V0);
                ms.WriteU16(c.A3 + 0x0022, (ushort)c.V0);
	        	// While +0x7C is nonzero it is decremented, and bit 1 of the new value picks 0xFF
	        	// or 0x80 for twelve bytes, three per pair. From 0x80 the sequence runs 0xFF,
	        	// 0xFF, 0x80, 0x80. At zero the bytes keep their last value.
	        	c.V0 = ms.ReadU16(c.S0 + 0x007C);
	        	
	        	if (c.V0 == 0)
	        	{
	        		c.V1 = 0xFFFF;
                } else{

	        	c.V1 = 0xFFFF;
	        	c.V0 = ms.ReadU16(c.S0 + 0x007C);
	        	c.V0 = c.V0 + c.V1;
	        	ms.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
	        	c.V0 = c.V0 & 0x00000002;
	        	
	        	if (c.V0 != 0)
	        	{
	        		c.V0 = 0x000000FF;
                    goto else1;
	        	}
	        	
	        	c.V0 = 0x000000FF;
	        	c.V0 = 0x00000080;
	        	
	        	else1: ;

                ms.WriteU8(c.A3 + 0x002A, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x001E, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0012, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0006, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0029, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x001D, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0011, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0005, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0028, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x001C, (byte)c.V0);
	        	ms.WriteU8(c.A3 + 0x0010, (byte)c.V0);
				ms.WriteU8(c.A3 + 0x0004, (byte)c.V0);
				}
	        }
	        
	        // The normal exit restores RA and S0-S5 from the 0x58-byte frame.
	        function_end: ;
	        c.RA = ms.ReadU32(c.SP + 0x0050);
	        c.S5 = ms.ReadU32(c.SP + 0x004C);
	        
	        c.S4 = ms.ReadU32(c.SP + 0x0048);
	        c.S3 = ms.ReadU32(c.SP + 0x0044);
	        c.S2 = ms.ReadU32(c.SP + 0x0040);
	        c.S1 = ms.ReadU32(c.SP + 0x003C);
	        c.S0 = ms.ReadU32(c.SP + 0x0038);
	        c.SP = c.SP + 0x58;
        }
    }
}
