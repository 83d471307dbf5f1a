/*
 * A wall test probes seven 36-byte records through a dispatched function and may add an offset to
 * a halfword position. An after-image pair copies that position and nearby halfwords into a linked
 * list of nodes, then fades the nodes and emits them. Small helpers store values on, and look up
 * table entries for, an object reached through a pointer at a fixed address. The after-image
 * routines share a stage byte: the init routine advances it and the draw routine uses it to pick
 * its fade amount and floor. The object helpers share the byte at +172 and the halfwords at +80
 * and +82: the setters store a value and clear the counters, and the lookups read them back to
 * pick an entry.
 */
using System.Runtime;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_bo4
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO4_CheckWallLeft(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			// V0 takes the word just past the flags word at S5, at the same address as S5 + 4;
			// only its bits under mask 52227 decide whether the record scan runs.
			c.V0 = 2149384192u;
			c.V0 = a.ReadU32(c.V0 + 19828u);
			// Reserves a 96-byte frame and saves RA and S0–S7 at offsets 56–88; SP+16 is left free
			// as the reply buffer for the dispatched probe, and L8 restores every saved register
			// before returning.
			c.SP = c.SP - 96u;
			a.WriteU32(c.SP + 84u, c.S7);
			// S7 and S6 (S7 - 4) address two adjacent halfwords; the S6 one is the one this
			// routine adds offsets to, and the S7 one is only read. BO4_InitPlayerAfterImage
			// copies these same two halfwords into its nodes.
			c.S7 = 2147942400u;
			c.S7 = c.S7 + 25310u;
			a.WriteU32(c.SP + 80u, c.S6);
			a.WriteU32(c.SP + 76u, c.S5);
			// S5 addresses a flags word; each exit that adjusts the position also sets the bit
			// with value 8 in it, while a scan that finds nothing leaves it unchanged.
			c.S5 = 2149384192u;
			c.S5 = c.S5 + 19824u;
			a.WriteU32(c.SP + 88u, c.RA);
			a.WriteU32(c.SP + 72u, c.S4);
			a.WriteU32(c.SP + 68u, c.S3);
			a.WriteU32(c.SP + 64u, c.S2);
			a.WriteU32(c.SP + 60u, c.S1);
			a.WriteU32(c.SP + 56u, c.S0);
			// Masked values of 49155, 3075 or 52227 skip the scan: the flag bit is set and the
			// routine returns without moving the halfword. Any other value starts the scan with S1
			// = 7.
			c.S0 = c.V0 & 52227u;
			c.V0 = 49155u;
			if (c.S0 == c.V0)
			{
				c.S6 = c.S7 - 4u;
			}
			else
			{
				c.S6 = c.S7 - 4u;
				c.V0 = 3075u;
				if (c.S0 == c.V0) { c.V0 = 52227u; }
				else
				{
					c.V0 = 52227u;
					if (c.S0 != c.V0) { c.S1 = 7u; goto L1; }
					c.S1 = 7u;
				}
			}
				c.V0 = a.ReadU32(c.S5);
				c.V0 = c.V0 | 8u;
				a.WriteU32(c.S5, c.V0);
				goto L8;
			// Reached when the probe reports bit 0 clear: the flag is set and the S6 halfword
			// grows by the halfword at offset 12 of the current record (base + S4 + 19276 is the
			// same address as S2), the same adjustment L5 makes.
			L0:
				Interrupts.Poll(c, m);
				c.V0 = a.ReadU32(c.S5);
				c.V0 = c.V0 | 8u;
				a.WriteU32(c.S5, c.V0);
				c.V0 = a.ReadU16(c.S6);
				c.At = 2149384192u;
				c.At = c.At + c.S4;
				c.V1 = a.ReadU16(c.At + 19276u);
				c.V0 = c.V0 + c.V1;
				goto L6;
			L1:
				c.S2 = c.S5 - 296u;
				c.S4 = 252u;
				c.S3 = 28u;
			L2:
				Interrupts.Poll(c, m);
				c.At = 2149384192u;
				c.At = c.At + c.S4;
				c.V0 = a.ReadU32(c.At + 19264u);
				// Only records whose word, masked with 51203, equals 32769, 32771, 2049, 2051,
				// 49155, 18435 or 3 are probed; any other value goes straight to L3 with V1
				// holding its bits under 51200.
				c.S0 = c.V0 & 51203u;
				c.V0 = 32769u;
				if (c.S0 == c.V0) { c.A2 = (uint)(c.SP + 16u); }
				else
				{
					c.A2 = (uint)(c.SP + 16u);
					c.V0 = 32771u;
					if (c.S0 == c.V0) { c.V0 = 2049u; }
					else
					{
						c.V0 = 2049u;
						if (c.S0 == c.V0) { c.V0 = 2051u; }
						else
						{
							c.V0 = 2051u;
							if (c.S0 == c.V0) { c.V0 = 49155u; }
							else
							{
								c.V0 = 49155u;
								if (c.S0 == c.V0) { c.V0 = 18435u; }
								else
								{
									c.V0 = 18435u;
									if (c.S0 == c.V0) { c.V0 = 3u; }
									else
									{
										c.V0 = 3u;
										if (c.S0 != c.V0) { c.V1 = c.S0 & 51200u; goto L3; }
										c.V1 = c.S0 & 51200u;
									}
								}
							}
						}
					}
				}
				// Probe arguments: A0 is the S6 halfword plus the table's first halfword, the
				// record's halfword at S2 and 1; A1 is the S7 halfword plus the table's second
				// halfword. The shift pair cuts each to 16 bits and sign-extends it, so a sum of
				// 65535 is passed as -1. A2 points at SP+16 and A3 is 0.
				c.A3 = 0u;
				c.A0 = a.ReadU16(c.S6);
				c.At = 2149056512u;
				c.At = c.At + c.S3;
				c.V0 = a.ReadU16(c.At + 4780u);
				c.V1 = a.ReadU16(c.S2);
				c.A1 = a.ReadU16(c.S7);
				c.A0 = c.A0 + c.V0;
				c.A0 = c.A0 + c.V1;
				c.A0 = c.A0 + 1u;
				c.A0 = c.A0 << 16;
				c.At = 2149056512u;
				c.At = c.At + c.S3;
				c.V0 = a.ReadU16(c.At + 4782u);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = c.A1 + c.V0;
				c.A1 = c.A1 << 16;
				// The probe is a function pointer loaded from a fixed address and run through the
				// dispatcher, with RA set first so the callee returns here; it answers through the
				// word it writes at SP+16.
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149337192u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = a.ReadU32(c.SP + 16u);
				// Bit 0 clear ends the scan at L0 with the adjustment; bit 0 set sends this record
				// on to the checks at L3.
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) { c.V1 = c.S0 & 51200u; goto L0; }
				c.V1 = c.S0 & 51200u;
			L3:
				c.V0 = 49152u;
				if (c.V1 != c.V0) { c.V0 = 7u; }
				else
				{
					c.V0 = 7u;
					if (c.S1 == c.V0) { c.V1 = c.S0 & 51200u; goto L4; }
					c.V1 = c.S0 & 51200u;
					c.V1 = 2149384192u;
					c.V1 = a.ReadU32(c.V1 + 19516u);
					c.V0 = c.V1 & 2048u;
					if (c.V0 != 0u) { c.V0 = c.V1 & 34818u; goto L5; }
					c.V0 = c.V1 & 34818u;
					if (c.V0 == 0u) { goto L5; }
				}
				c.V1 = c.S0 & 51200u;
			L4:
				c.V0 = 18432u;
				if (c.V1 != c.V0) { c.V0 = 13u; goto L7; }
				c.V0 = 13u;
				if (c.S1 == c.V0) { goto L7; }
				c.V1 = 2149384192u;
				c.V1 = a.ReadU32(c.V1 + 19732u);
				c.V0 = c.V1 & 32768u;
				if (c.V0 != 0u) { c.V0 = c.V1 & 34818u; }
				else
				{
					c.V0 = c.V1 & 34818u;
					if (c.V0 != 0u) { goto L7; }
				}
			L5:
				c.V0 = a.ReadU32(c.S5);
				c.V0 = c.V0 | 8u;
				a.WriteU32(c.S5, c.V0);
				c.V0 = a.ReadU16(c.S6);
				c.V1 = a.ReadU16(c.S2);
				c.V0 = c.V0 + c.V1;
			L6:
				a.WriteU16(c.S6, (ushort)c.V0);
				goto L8;
			L7:
				c.S2 = c.S2 + 36u;
				c.S4 = c.S4 + 36u;
				c.S1 = c.S1 + 1u;
				c.V0 = (uint)((int)c.S1 < 14 ? 1 : 0);
				if (c.V0 != 0u) { c.S3 = c.S3 + 4u; goto L2; }
				c.S3 = c.S3 + 4u;
			L8:
				c.RA = a.ReadU32(c.SP + 88u);
				c.S7 = a.ReadU32(c.SP + 84u);
				c.S6 = a.ReadU32(c.SP + 80u);
				c.S5 = a.ReadU32(c.SP + 76u);
				c.S4 = a.ReadU32(c.SP + 72u);
				c.S3 = a.ReadU32(c.SP + 68u);
				c.S2 = a.ReadU32(c.SP + 64u);
				c.S1 = a.ReadU32(c.SP + 60u);
				c.S0 = a.ReadU32(c.SP + 56u);
				c.SP = c.SP + 96u;
				}

			
		/// <summary>
		/// Stores the low 16 bits of A0 in one halfword and clears the halfword two bytes after it,
		/// so a new value starts with its companion at 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetDopplegangerStep_bo4(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.At = 2147942400u;
			a.WriteU16(c.At + 25348u, (ushort)c.A0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 25350u, (ushort)0);
			}

			
		    /// <summary>
		    /// Advances an after-image timeline on each call unless the byte at 25616 is nonzero;
		    /// in that case only the 40-byte frame is reserved and released.
		    /// </summary>
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void BO4_InitPlayerAfterImage(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
		        c.V0 = 2147942400u;
		        c.V0 = a.ReadU8(c.V0 + 25616u);
		        if (c.V0 != 0u) { c.SP = c.SP - 40u; }
		        else
		        {
		            c.SP = c.SP - 40u;
		            c.V1 = 2147942400u;
		            // The byte at 25476 picks a short path: values 93, 94, 96, 97 and 98 set the
		            // stage byte at 25618 to 10 and return; every other value, 95 included, goes
		            // on to L0.
		            c.V1 = a.ReadU8(c.V1 + 25476u);
		            c.V0 = (uint)((int)c.V1 < 93 ? 1 : 0);
		            if (c.V0 != 0u) { c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0); }
		            else
		            {
		                c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0);
		                if (c.V0 != 0u) { c.V0 = 10u; }
		                else
		                {
		                    c.V0 = 10u;
		                    c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
		                    if (c.V0 == 0u) { c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0); goto L0; }
		                    c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0);
		                    if (c.V0 != 0u) { c.V0 = 10u; goto L0; }
		                    c.V0 = 10u;
		                }
		                c.At = 2147942400u;
		                a.WriteU8(c.At + 25618u, (byte)c.V0);
		                goto L3;
		            }
		            L0:
		                c.V0 = 2149384192u;
		                c.V0 = a.ReadU32(c.V0 + 19772u);
		                c.A0 = 4294964991u;
		                c.V0 = c.V0 & c.A0;
		                if (c.V0 == 0u)
		                {
		                    c.V1 = 2149384192u;
		                    c.V1 = a.ReadU32(c.V1 + 19776u);
		                    c.V0 = 2149384192u;
		                    c.V0 = a.ReadU32(c.V0 + 19768u);
		                    c.V0 = c.V1 ^ c.V0;
		                    c.V0 = c.V0 & c.V1;
		                    c.V0 = c.V0 & c.A0;
		                    if (c.V0 != 0u) { c.V0 = 32768u; }
		                    else
		                    {
		                        c.V0 = 32768u;
		                        c.V1 = 2147942400u;
		                        c.V1 = a.ReadU32(c.V1 + 25316u);
		                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
		                        if (c.V0 == 0u) { goto L1; }
		                    }
		                }
		                // Reset path: stage and counter go to 0 and the stage does not advance on
		                // this call, but the snapshot timer at L2 still runs.
		                c.At = 2147942400u;
		                a.WriteU8(c.At + 25618u, (byte)0);
		                c.At = 2147942400u;
		                a.WriteU8(c.At + 25619u, (byte)0);
		                goto L2;
		            L1:
		                c.V1 = 2147942400u;
		                c.V1 = a.ReadU8(c.V1 + 25618u);
		                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
		                if (c.V0 == 0u) { goto L3;  }
		                c.V0 = 2147942400u;
		                c.V0 = a.ReadU8(c.V0 + 25619u);
		                if (c.V0 == 0u)
		                {
		                    c.At = 2149056512u;
		                    c.At = c.At + c.V1;
		                    c.V0 = a.ReadU8(c.At + 4836u);
		                    c.At = 2147942400u;
		                    a.WriteU8(c.At + 25619u, (byte)c.V0);
		                }
		                c.V0 = 2147942400u;
		                c.V0 = a.ReadU8(c.V0 + 25619u);
		                c.V0 = c.V0 - 1u;
		                c.At = 2147942400u;
		                a.WriteU8(c.At + 25619u, (byte)c.V0);
		                c.V0 = c.V0 & 255u;
		                if (c.V0 != 0u) { c.V0 = c.V1 + 1u; }
		                else
		                {
		                    c.V0 = c.V1 + 1u;
		                    c.At = 2147942400u;
		                    a.WriteU8(c.At + 25618u, (byte)c.V0);
		                    c.V0 = 2147942400u;
		                    c.V0 = a.ReadU8(c.V0 + 25618u);
		                    c.At = 2149056512u;
		                    c.At = c.At + c.V0;
		                    c.V0 = a.ReadU8(c.At + 4836u);
		                    c.At = 2147942400u;
		                    a.WriteU8(c.At + 25619u, (byte)c.V0);
		                }
		            L2:
		                c.A0  = 2147942400u;
		                c.A0 = c.A0 + 25572u;
		                c.V0 = a.ReadU16(c.A0);
		                if (c.V0 != 0u) { c.V0 = a.ReadU16(c.A0); c.V0 = c.V0 - 1u; a.WriteU16(c.A0, (ushort)c.V0); }
		                else
		                {
		                    c.V0 = 2147942400u;
		                    // The list head is a 52-byte record chosen by the word at 25592; the
		                    // shifts build x * 52 as 3x, 12x, 13x, 52x. BO4_DrawPlayerAfterImage
		                    // derives the same head.
		                    c.V0 = a.ReadU32(c.V0 + 25592u);
		                    c.V1 = c.V0 << 1;
		                    c.V1 = c.V1 + c.V0;
		                    c.V1 = c.V1 << 2;
		                    c.V1 = c.V1 + c.V0;
		                    c.V1 = c.V1 << 2;
		                    c.V0 = 2148007936u;
		                    c.V0 = c.V0 + 28652u;
		                    c.V1 = c.V1 + c.V0;
		                    if (c.V1 == 0u)
		                    {
		                        c.A1 = 0u;
		                    }
		                    else
		                    {
		                        c.A1 = 0u;
		                        // A0 now addresses the slot index at 25530. Walking the nodes
		                        // through the next pointer at offset 0, with A1 as position, the
		                        // node whose position equals the slot index gets 128 in bytes 4–6
		                        // and the halfwords from 25306, 25310, 25390, 25324 and 25326; its
		                        // offset 22 is cleared.
		                        c.A0 = c.A0 - 42u;
		                        c.A2 = 128u;
		                        while (true)
		                        {
		                            Interrupts.Poll(c, m);
		                            c.V0 = a.ReadU16(c.A0);
		                            if (c.A1 == c.V0)
		                            {
		                                a.WriteU8(c.V1 + 6u, (byte)c.A2);
		                                a.WriteU8(c.V1 + 5u, (byte)c.A2);
		                                a.WriteU8(c.V1 + 4u, (byte)c.A2);
		                                c.V0 = a.ReadU16(c.A0 - 224u);
		                                a.WriteU16(c.V1 + 8u, (ushort)c.V0);
		                                c.V0 = a.ReadU16(c.A0 - 220u);
		                                a.WriteU16(c.V1 + 10u, (ushort)c.V0);
		                                c.V0 = a.ReadU16(c.A0 - 140u);
		                                a.WriteU16(c.V1 + 22u, (ushort)0);
		                                a.WriteU16(c.V1 + 20u, (ushort)c.V0);
		                                c.V0 = a.ReadU16(c.A0 - 206u);
		                                a.WriteU16(c.V1 + 32u, (ushort)c.V0);
		                                c.V0 = a.ReadU16(c.A0 - 204u);
		                                a.WriteU16(c.V1 + 34u, (ushort)c.V0);
		                            }
		                            c.V1 = a.ReadU32(c.V1);
		                            if (c.V1 == 0u) { break; }
		                            c.A1 = c.A1 + 1u;
		                        }
		                        c.A1 = c.A1 + 1u;
		                    }
		                    // The slot index advances after each snapshot and wraps from 6 to 0,
		                    // so positions 0–5 are refilled in turn; for example 5 becomes 6 and
		                    // is stored back as 0.
		                    c.V0 = 2147942400u;
		                    c.V0 = a.ReadU16(c.V0 + 25530u);
		                    c.V0 = c.V0 + 1u;
		                    c.At = 2147942400u;
		                    a.WriteU16(c.At + 25530u, (ushort)c.V0);
		                    c.V0 = 2147942400u;
		                    c.V0 = a.ReadU16(c.V0 + 25530u);
		                    c.V1 = 2u;
		                    c.At = 2147942400u;
		                    a.WriteU16(c.At + 25572u, (ushort)c.V1);
		                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
		                    if (c.V0 == 0u)
		                    {
		                        c.At = 2147942400u;
		                        a.WriteU16(c.At + 25530u, (ushort)0);
		                    }
		                }
		        }
		                L3:
		                    c.SP = c.SP + 40u;
		    }


		    /// <summary>
		    /// Fades every node of the list and, for every other node, copies its fields into a
		    /// 188-byte entry and fills an output area that advances 40 bytes per written node.
		    /// </summary>
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void BO4_DrawPlayerAfterImage(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
		        c.SP = c.SP - 40u;
		        c.V1 = 2147942400u;
		        c.V1 = a.ReadU32(c.V1 + 25592u);
		        // A nonzero T2 makes each written node clear its offset-20 halfword in both the
		        // node and its entry.
		        c.T2 = 2147942400u;
		        c.T2 = a.ReadU8(c.T2 + 25617u);
		        c.V0 = c.V1 << 1;
		        c.V0 = c.V0 + c.V1;
		        c.V0 = c.V0 << 2;
		        c.V0 = c.V0 + c.V1;
		        c.V0 = c.V0 << 2;
		        c.V1 = 2148007936u;
		        c.V1 = c.V1 + 28652u;
		        c.A1 = c.V0 + c.V1;
		        c.V0 = 2147942400u;
		        // The stage byte advanced by BO4_InitPlayerAfterImage selects T1, the fade step,
		        // and T0, the fade floor, from two byte tables at 4856 and 4872.
		        c.V0 = a.ReadU8(c.V0 + 25618u);
		        c.V1 = 2148073472u;
		        c.V1 = c.V1 + 32388u;
		        c.At = 2149056512u;
		        c.At = c.At + c.V0;
		        c.T1 = a.ReadU8(c.At + 4856u);
		        c.At = 2149056512u;
		        c.At = c.At + c.V0;
		        c.V0 = a.ReadU8(c.At + 4872u);
		        if (c.A1 == 0u) 
		        { 
		            c.A3 = 0u;
		        }
		        else
		        {
		            c.A3 = 0u;
		            c.T0 = c.V0 & 255u;
		            c.A2 = c.V1 + 27u;
		            while (true)
		            {
		                Interrupts.Poll(c, m);
		                // Byte 6 fades by T1 only while it is above T0, comparing unsigned bytes.
		                // Example: with T0 = 40 and T1 = 8, 128 becomes 120, and 48 becomes 40,
		                // after which it stays.
		                c.V0 = a.ReadU8(c.A1 + 6u);
		                c.V0 = (uint)(c.T0 < c.V0 ? 1 : 0);
		                if (c.V0 != 0u)
		                {
		                    c.V0 = a.ReadU8(c.A1 + 6u);
		                    c.V0 = c.V0 - c.T1;
		                    a.WriteU8(c.A1 + 6u, (byte)c.V0);
		                }
		                c.V0 = a.ReadU8(c.A1 + 6u);
		                // Once byte 6 is below 112, byte 4 grows by 6 per call while it is below
		                // 240, so it ends at 245 at most.
		                c.V0 = (uint)(c.V0 < 112u ? 1 : 0);
		                if (c.V0 != 0u)
		                {
		                    c.V0 = a.ReadU8(c.A1 + 4u);
		                    c.V0 = (uint)(c.V0 < 240u ? 1 : 0);
		                    if (c.V0 != 0u)
		                    {
		                        c.V0 = a.ReadU8(c.A1 + 4u);
		                        c.V0 = c.V0 + 6u;
		                        a.WriteU8(c.A1 + 4u, (byte)c.V0);
		                    }
		                }
		                // Offset 22 becomes 16 when byte 6 is below 88 and 0 otherwise; offset 20
		                // is cleared once byte 6 is at or below T0.
		                c.V0 = a.ReadU8(c.A1 + 6u);
		                c.V0 = (uint)(c.V0 < 88u ? 1 : 0);
		                if (c.V0 == 0u)
		                {
		                    c.V0 = 16u;
		                }
		                else
		                {
		                    c.V0 = 16u;
		                    a.WriteU16(c.A1 + 22u, (ushort)c.V0);
		                    goto L0;
		                }
		                a.WriteU16(c.A1 + 22u, (ushort)0);
		            L0:
		                c.V0 = a.ReadU8(c.A1 + 6u);
		                c.V0 = (uint)(c.T0 < c.V0 ? 1 : 0);
		                if (c.V0 == 0u) { a.WriteU16(c.A1 + 20u, (ushort)0); }
		                // Only nodes whose index parity differs from the low bit of the word at
		                // base - 13928 are written, so each call emits alternate nodes and which
		                // half depends on that bit.
		                c.V0 = 2147745792u;
		                c.V0 = a.ReadU32(c.V0 - 13928u);
		                c.V0 = c.A3 ^ c.V0;
		                c.V0 = c.V0 & 1u;
		                if (c.V0 == 0u) { c.V1 = c.A3 >> 31; }
		                else
		                {
		                    // The entry number is A3 / 2, rounded toward zero, plus 65, and its
		                    // byte offset is that number times 188 (47 from 3x shifted by 4 minus
		                    // x, then times 4). Example: A3 = 3 gives entry 66 at offset 12408.
		                    c.V1 = c.A3 >> 31;
		                    c.V1 = c.A3 + c.V1;
		                    c.V1 = (uint)((int)c.V1 >> 1);
		                    c.V1 = c.V1 + 65u;
		                    c.V0 = c.V1 << 1;
		                    c.V0 = c.V0 + c.V1;
		                    c.V0 = c.V0 << 4;
		                    c.V0 = c.V0 - c.V1;
		                    c.V1 = a.ReadU16(c.A1 + 8u);
		                    // Node offsets 8 and 10 go to entry +13274 and +13278, 20 to +13358,
		                    // byte 22 to +13296, and 32 and 34 to +13292 and +13294; +13308 gets
		                    // the halfword at 25340 minus 2.
		                    c.A0 = c.V0 << 2;
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13274u, (ushort)c.V1);
		                    c.V0 = a.ReadU16(c.A1 + 10u);
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13278u, (ushort)c.V0);
		                    c.V0 = a.ReadU16(c.A1 + 20u);
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13358u, (ushort)c.V0);
		                    c.V0 = a.ReadU8(c.A1 + 22u);
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU8(c.At + 13296u, (byte)c.V0);
		                    c.V0 = a.ReadU16(c.A1 + 32u);
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13292u, (ushort)c.V0);
		                    c.V0 = a.ReadU16(c.A1 + 34u);
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13294u, (ushort)c.V0);
		                    c.V0 = 2147942400u;
		                    c.V0 = a.ReadU16(c.V0 + 25340u);
		                    c.V0 = c.V0 - 2u;
		                    c.At = 2147942400u;
		                    c.At = c.At + c.A0;
		                    a.WriteU16(c.At + 13308u, (ushort)c.V0);
		                    if (c.T2 != 0u)
		                    {
		                        c.At = 2147942400u;
		                        c.At = c.At + c.A0;
		                        a.WriteU16(c.At + 13358u, (ushort)0);
		                        a.WriteU16(c.A1 + 20u, (ushort)0);
		                    }
		                    // The output area gets byte 6 at A2-2, -1, +2, +3, +6, +7, +10 and
		                    // +11, byte 4 at A2-3, +1, +5 and +9, and 1 at A2 itself.
		                    c.V0 = a.ReadU8(c.A1 + 6u);
		                    a.WriteU8(c.A2 + 11u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 7u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 3u, (byte)c.V0);
		                    a.WriteU8(c.A2 - 1u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 10u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 6u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 2u, (byte)c.V0);
		                    a.WriteU8(c.A2 - 2u, (byte)c.V0);
		                    c.V1 = a.ReadU8(c.A1 + 4u);
		                    c.V0 = 1u;
		                    a.WriteU8(c.A2 + 0u, (byte)c.V0);
		                    a.WriteU8(c.A2 + 9u, (byte)c.V1);
		                    a.WriteU8(c.A2 + 5u, (byte)c.V1);
		                    a.WriteU8(c.A2 + 1u, (byte)c.V1);
		                    a.WriteU8(c.A2 - 3u, (byte)c.V1);
		                    c.A2 = c.A2 + 40u;
		                }
		                // The walk ends on a zero next pointer; A3 counts every node visited,
		                // written or not.
		                c.A1 = a.ReadU32(c.A1);
		                if (c.A1 == 0u) { break; }
		                c.A3 = c.A3 + 1u;
		            }
		            c.A3 = c.A3 + 1u;
		        }
		        c.SP = c.SP + 40u;
		    }


		    /// <summary>
		    /// Stores A0 as a word at +76 of the object whose pointer sits at base - 15432 and
		    /// clears its halfwords at +80 and +82, the same pair SetDopplegangerAnim_bo4 clears.
		    /// </summary>
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void BO4_func_8010DA2C(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
		        c.V0 = 2147942400u;
		        c.V0 = a.ReadU32(c.V0 - 15432u);
		        a.WriteU32(c.V0 + 76u, c.A0);
		        a.WriteU16(c.V0 + 82u, (ushort)0);
		        a.WriteU16(c.V0 + 80u, (ushort)0);
		    }


		    /// <summary>
		    /// Stores the low byte of A0 at +172 of the same object; BO4_func_8010DA70 and
		    /// BO4_UpdateUnarmedAnim use that byte to pick a list from the table they are given.
		    /// </summary>
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void SetDopplegangerAnim_bo4(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
		        c.V0 = 2147942400u;
		        c.V0 = a.ReadU32(c.V0 - 15432u);
		        a.WriteU8(c.V0 + 172u, (byte)c.A0);
		        c.V0 = 2147942400u;
		        c.V0 = a.ReadU32(c.V0 - 15432u);
		        a.WriteU16(c.V0 + 82u, (ushort)0);
		        a.WriteU16(c.V0 + 80u, (ushort)0);
		    }


		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void BO4_func_8010DA70(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
				// A0 is a table of list pointers indexed by byte +172, and A1 counts positions
				// from 0. T1 (65533) marks an entry that splices in a sublist, and A3 (65535) ends
				// a sublist.
				c.A1 = 0u;
				c.T1 = 65533u;
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 - 15432u);
				c.T0 = 2149056512u;
				c.T0 = c.T0 + 16420u;
				c.V0 = a.ReadU8(c.V0 + 172u);
				c.A3 = 65535u;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.A2 = a.ReadU32(c.V0);
				// The outer walk has no terminator of its own; it returns only once a position
				// equals the halfword at +80.
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU16(c.A2);
					// A marker takes no position itself: its byte at +2 picks a sublist from the
					// table at base + 16420, whose entries take positions until 65535, after which
					// the walk resumes past the marker. Example: e0, marker→[s0, s1, end], e1 give
					// positions 0–3 to e0, s0, s1, e1, so +80 = 2 returns s1.
					if (c.V0 == c.T1)
					{
						c.V0 = a.ReadU8(c.A2 + 2u);
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.T0;
						c.A0 = a.ReadU32(c.V0);
						while (true)
						{
							Interrupts.Poll(c, m);
							c.V1 = c.A0;
							c.V0 = a.ReadU16(c.V1);
							if (c.V0 == c.A3) { break; }
							c.V0 = 2147942400u;
							c.V0 = a.ReadU32(c.V0 - 15432u);
							c.V0 = a.ReadU16(c.V0 + 80u);
							if (c.A1 == c.V0) { c.A1 = c.A1 + 1u; goto L1; }
							c.A1 = c.A1 + 1u;
							c.A0 = c.V1 + 4u;
						}
					}
					else
					{
						c.V0 = 2147942400u;
						c.V0 = a.ReadU32(c.V0 - 15432u);
						c.V0 = a.ReadU16(c.V0 + 80u);
						if (c.A1 == c.V0) { c.A1 = c.A1 + 1u; goto L2; }
						c.A1 = c.A1 + 1u;
					}
					c.A2 = c.A2 + 4u;
				}
			// V0 gets the address of the matched sublist entry here, or of the matched main-list
			// entry at L2.
			L1:
				c.V0 = c.A0;
				return;
			L2:
				c.V0 = c.A2;
			}

		    /// <summary>
		    /// Looks up a 16-bit code for the object's current step and applies it. V0 returns
		    /// 4294967295 when the code is 65535; otherwise it ends as 0 or all ones, taken from
		    /// bit 15 of the halfword at 25386.
		    /// </summary>
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public static void BO4_UpdateUnarmedAnim(CpuContext c, IMemory m)
		    {
		        PSMemory a = (PSMemory)m;
				c.A2 = 2147942400u;
				c.A2 = a.ReadU32(c.A2 - 15432u);
				c.V0 = a.ReadU8(c.A2 + 172u);
				c.V1 = 2147942400u;
				// The code is entry number (halfword at 25384) of the list that table A1 gives for
				// byte +172; A1 is then reused as the address of that code.
				c.V1 = a.ReadU16(c.V1 + 25384u);
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = a.ReadU32(c.V0);
				c.V1 = c.V1 << 1;
				c.A1 = c.V1 + c.V0;
				c.V1 = a.ReadU16(c.A1);
				c.V0 = 65535u;
				if (c.V1 == c.V0) { c.V0 = 4294967295u; return; }
				c.V0 = 4294967295u;
				// With A0 nonzero, code >> 9 picks a 4-byte record in A0: bytes 0 and 1 are
				// sign-extended into halfwords +16 and +18, and bytes 2 and 3 go to bytes +70 and
				// +71. Example: code 1029 selects record 2 at A0 + 8 and leaves 5 for +86.
				if (c.A0 == 0u) { c.V0 = c.V1 >> 9;  }
				else
				{
					c.V0 = c.V1 >> 9;
					c.V0 = c.V0 << 2;
					c.A0 = c.A0 + c.V0;
					c.V0 = a.ReadU8(c.A0);
					c.A0 = c.A0 + 1u;
					c.V0 = c.V0 << 24;
					c.V0 = (uint)((int)c.V0 >> 24);
					a.WriteU16(c.A2 + 16u, (ushort)c.V0);
					c.V0 = a.ReadU8(c.A0);
					c.A0 = c.A0 + 1u;
					c.V0 = c.V0 << 24;
					c.V0 = (uint)((int)c.V0 >> 24);
					a.WriteU16(c.A2 + 18u, (ushort)c.V0);
					c.V0 = a.ReadU8(c.A0);
					a.WriteU8(c.A2 + 70u, (byte)c.V0);
					c.V1 = 2147942400u;
					c.V1 = a.ReadU32(c.V1 - 15432u);
					c.V0 = a.ReadU8(c.A0 + 1u);
					a.WriteU8(c.V1 + 71u, (byte)c.V0);
				}
				// The low nine bits of the code go to +86 on every path past the 65535 check,
				// whether or not A0 was given.
				c.V0 = a.ReadU16(c.A1);
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 - 15432u);
				c.V0 = c.V0 & 511u;
				a.WriteU16(c.V1 + 86u, (ushort)c.V0);
				// Moving bit 15 to the top and arithmetic-shifting right by 31 gives 4294967295
				// when it is set and 0 when clear; 32768 gives 4294967295, 100 gives 0.
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 25386u);
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 31);
			}

			}
}
