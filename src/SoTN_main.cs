/*
 * Boots a program by driving a shared CpuContext and IMemory. start zeroes a word range, stup1
 * sets the stack, global pointer and heap, and stup0 calls main. main initialises callbacks, the
 * heap and the CD, then loads two blocks of data either through open/read or through
 * CdSearchFile/CdRead. It finally jumps through the Dispatcher to the address held in the first
 * loaded word. Every routine passes arguments in A0–A3 (extra ones on the stack at SP+16 and up)
 * and returns in V0, and most keep RA and saved registers in a frame below SP. The graphics
 * routines upload rectangles with LoadImage and return 16-bit handles from GetTPage or GetClut.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_main {
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void __main(CpuContext c, IMemory m) {
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void start(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		// V0 becomes 0x800339E4 and V1 becomes 0x80098860; the loop zeroes each word from V0 up
		// to, but not including, V1.
		c.V0 = 0x80030000;
		c.V0 = c.V0 + 14820;
		c.V1 = 0x800A0000;
		c.V1 = c.V1 - 30560;
		// As a do-while it writes one word even if V0 already reaches V1; Poll lets interrupts run
		// during the long clear.
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			v.WriteU32(c.V0, 0);
			c.V0 = c.V0 + 4;
			c.At = (c.V0 < c.V1) ? 1u : 0u;
		} while (c.At != 0);
		stup1(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void stup1(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		// Reads the word at 0x80010EA8 + 4 = 0x80010EAC and forces bit 31 on to get SP.
		c.V0 = 0x00000004;
		c.A0 = 0x80010000;
		c.A0 = c.A0 + 3752;
		c.A0 = c.A0 + c.V0;
		c.V0 = v.ReadU32(c.A0);
		c.T0 = 0x80000000;
		c.SP = (c.V0 | c.T0);
		c.A0 = 0x800A0000;
		c.A0 = c.A0 - 30560;
		// Shifting left then right by 3 clears the top three bits: 0x80098860 becomes 0x00098860.
		c.A0 = c.A0 << 3;
		c.A0 = c.A0 >> 3;
		c.V1 = 0x80030000;
		c.V1 = v.ReadU32(c.V1 + 11960);
		// A1 = word read for SP − word at 0x80032EB8 − 0x00098860; InitHeap takes it as the size,
		// with A0 (bit 31 restored, plus 4, so 0x80098864) as the start.
		c.A1 = c.V0 - c.V1;
		c.A1 = c.A1 - c.A0;
		c.A0 = (c.A0 | c.T0);
		c.At = 0x80030000;
		// RA is parked at 0x800339E4, the first cleared word and the new GP, and read back after
		// InitHeap so stup0 starts with the entry RA.
		v.WriteU32(c.At + 14820, c.RA);
		c.GP = 0x80030000;
		c.GP = c.GP + 14820;
		c.FP = c.SP;
		c.A0 = c.A0 + 4;
		c.RA = 0x80010E90;
		InitHeap(c, m);
		c.RA = 0x80030000;
		c.RA = v.ReadU32(c.RA + 14820);
		stup0(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void stup0(CpuContext c, IMemory m) {
		c.RA = 0x80010EA4;
		main(c, m);
		// If main returns, Break is raised and then D_80010EA8 calls main a second time.
		Bios.Break(c, m);
		D_80010EA8(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void D_80010EA8(CpuContext c, IMemory m) {
		main(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void main(CpuContext c, IMemory m) {
		// When the PrepareMain hook returns false, main_Impl is skipped entirely.
		if (!ZalriVel.Runtime.Context.PreHook.Run((global::System.Action<CpuContext, IMemory>)Recompiled.Translation.TextPatches.PrepareMain, c, m)) {
			return;
		}
		main_Impl(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void main_Impl(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		// 24-byte frame holding RA and S0; S0 is restored before return, since it is used below as
		// a scratch comparison value.
		c.SP = c.SP - 24;
		v.WriteU32(c.SP + 20, c.RA);
		v.WriteU32(c.SP + 16, c.S0);
		c.RA = 0x80010EC8;
		__main(c, m);
		// S0 = 0xFFFFFFFF is the failure result compared against open.
		c.S0 = 0xFFFFFFFF;
		c.RA = 0x80010ED0;
		ResetCallback(c, m);
		c.A0 = 0x801F0000;
		c.A1 = 0x00007800;
		c.RA = 0x80010EDC;
		InitHeap(c, m);
		c.RA = 0x80010EE4;
		CdInit(c, m);
		// The word at 0x8003C734 first counts open attempts (10), then later holds sector counts.
		c.V0 = 0x0000000A;
		c.At = 0x80040000;
		v.WriteU32(c.At - 14540, c.V0);
		// Opens the name at 0x80010000 with mode 1, storing the handle at 0x800339F8; stops on any
		// result other than −1, otherwise retries until the counter reaches 0.
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A0 = 0x80010000;
			c.A0 = c.A0;
			c.A1 = 1;
			c.RA = 0x80010F00;
			open(c, m);
			c.A0 = c.V0;
			c.At = 0x80030000;
			v.WriteU32(c.At + 14840, c.A0);
			if (c.A0 != c.S0) {
				break;
			}
			c.V0 = 0x80040000;
			c.V0 = v.ReadU32(c.V0 - 14540);
			c.V0 = c.V0 - 1;
			c.At = 0x80040000;
			v.WriteU32(c.At - 14540, c.V0);
		} while (c.V0 != 0);
		c.V0 = 0x80040000;
		c.V0 = v.ReadU32(c.V0 - 14540);
		// Counter 0 means all ten opens failed, so data comes from the CD; otherwise the open
		// handle is used.
		if (c.V0 == 0) {
			c.A1 = 0x800A0000;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = 0x80030000;
				c.A0 = c.A0 + 14844;
				c.A1 = 0x80010000;
				c.A1 = c.A1 + 64;
				c.RA = 0x80010FEC;
				// Searches for the name at 0x80010040 into the record at 0x800339FC, retrying
				// until V0 is nonzero.
				CdSearchFile(c, m);
				if (c.V0 == 0) {
					c.V0 = 128;
				} else {
					c.V0 = 128;
					c.A1 = 0x80030000;
					c.A1 = c.A1 + 14868;
					// Byte 128 at 0x80033A14 is the parameter for CdControl command 14; CdSync is
					// then polled until it returns 2.
					v.WriteU8(c.A1, (byte)c.V0);
					c.A0 = 14;
					c.A2 = 0;
					c.RA = 0x8001100C;
					CdControl(c, m);
					c.S0 = 2;
					c.A0 = 1;
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A1 = 0;
						c.RA = 0x8001101C;
						CdSync(c, m);
						if (c.V0 == c.S0) {
							break;
						}
						c.A0 = 1;
					}
					c.A0 = 1;
					c.A0 = 2;
					c.V0 = 0x80030000;
					c.V0 = c.V0 + 14848;
					// A1 = 0x800339FC, the start of the search record, passed to CdControl command
					// 2.
					c.A1 = c.V0 - 4;
					c.V0 = v.ReadU32(c.V0);
					// Size word rounded up to 2048-byte sectors: 5000 gives (5000 + 2047) >> 11 =
					// 3.
					c.V0 = c.V0 + 2047;
					c.V0 = c.V0 >> 11;
					c.At = 0x80040000;
					v.WriteU32(c.At - 14540, c.V0);
					c.A2 = 0;
					c.RA = 0x80011054;
					CdControl(c, m);
					c.A1 = 0x800A0000;
					c.A0 = 0x80040000;
					c.A0 = v.ReadU32(c.A0 - 14540);
					c.A2 = 128;
					c.RA = 0x80011068;
					// Reads that many sectors to 0x800A0000 with mode 128; a negative CdReadSync
					// result repeats the whole search.
					CdRead(c, m);
					c.A0 = 0;
					c.A1 = 0;
					c.RA = 0x80011074;
					CdReadSync(c, m);
					c.At = 0x80030000;
					v.WriteU32(c.At + 14840, c.V0);
					if ((int)c.V0 >= 0) {
						break;
					}
					c.V0 = 1;
				}
			}
			c.V0 = 1;
			c.At = 0x80090000;
			// Flag word 0x800978AC = 1 marks the CD path.
			v.WriteU32(c.At + 30892, c.V0);
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.S0 = 0x80030000;
				c.S0 = c.S0 + 14844;
				c.A1 = 0x80010000;
				c.A1 = c.A1 + 76;
				c.A0 = c.S0;
				c.RA = 0x800110A4;
				// Same search, sector count and read sequence for the name at 0x8001004C, loading
				// to 0x801E0000.
				CdSearchFile(c, m);
				if (c.V0 == 0) {
					c.A0 = 2;
				} else {
					c.A0 = 2;
					c.A1 = c.S0;
					c.V0 = 0x80030000;
					c.V0 = v.ReadU32(c.V0 + 14848);
					c.V0 = c.V0 + 2047;
					c.V0 = c.V0 >> 11;
					c.At = 0x80040000;
					v.WriteU32(c.At - 14540, c.V0);
					c.A2 = 0;
					c.RA = 0x800110D4;
					CdControl(c, m);
					c.A1 = 0x801E0000;
					c.A0 = 0x80040000;
					c.A0 = v.ReadU32(c.A0 - 14540);
					c.A2 = 128;
					c.RA = 0x800110E8;
					CdRead(c, m);
					c.A0 = 0;
					c.A1 = 0;
					c.RA = 0x800110F4;
					CdReadSync(c, m);
					c.At = 0x80030000;
					v.WriteU32(c.At + 14840, c.V0);
					if ((int)c.V0 >= 0) {
						break;
					}
				}
			}
		} else {
			c.A1 = 0x800A0000;
			c.A2 = 0x00130000;
			c.RA = 0x80010F50;
			// A0 still holds the handle from the successful open; reads up to 0x130000 bytes into
			// 0x800A0000 before closing.
			read(c, m);
			c.A0 = 0x80030000;
			c.A0 = v.ReadU32(c.A0 + 14840);
			c.RA = 0x80010F60;
			close(c, m);
			c.A0 = 0x80010000;
			c.A0 = c.A0 + 20;
			c.At = 0x80090000;
			// Flag 0x800978AC becomes 0, or 2 when the name at 0x80010014 opens.
			v.WriteU32(c.At + 30892, 0);
			c.A1 = 1;
			c.RA = 0x80010F78;
			open(c, m);
			c.At = 0x80030000;
			v.WriteU32(c.At + 14840, c.V0);
			if (c.V0 == c.S0) {
				c.V0 = 2;
			} else {
				c.V0 = 2;
				c.At = 0x80090000;
				v.WriteU32(c.At + 30892, c.V0);
			}
			// Retries opening the name at 0x80010028 until the result is non-negative, then reads
			// 0x8000 bytes to 0x801E0000.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = 0x80010000;
				c.A0 = c.A0 + 40;
				c.A1 = 1;
				c.RA = 0x80010FA0;
				open(c, m);
				c.At = 0x80030000;
				v.WriteU32(c.At + 14840, c.V0);
				if ((int)c.V0 >= 0) {
					break;
				}
				c.A0 = c.V0;
			}
			c.A0 = c.V0;
			c.A1 = 0x801E0000;
			c.A2 = 0x00008000;
			c.RA = 0x80010FBC;
			read(c, m);
			c.A0 = 0x80030000;
			c.A0 = v.ReadU32(c.A0 + 14840);
			c.RA = 0x80010FCC;
			close(c, m);
		}
		c.V0 = 0x800A0000;
		// Both paths put data at 0x800A0000; its first word is the address called next.
		c.V0 = v.ReadU32(c.V0);
		c.RA = 0x80011118;
		Dispatcher.Call(c, m, c.V0);
		c.RA = v.ReadU32(c.SP + 20);
		c.S0 = v.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void LoadTPage(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		c.SP = c.SP - 48;
		v.WriteU32(c.SP + 36, c.S3);
		// Stack arguments come from the caller's SP+16, +20 and +24, which sit at +64, +68 and +72
		// after the 48-byte frame.
		c.S3 = v.ReadU32(c.SP + 64);
		c.V1 = v.ReadU32(c.SP + 68);
		c.V0 = v.ReadU32(c.SP + 72);
		c.T0 = c.A0;
		v.WriteU32(c.SP + 24, c.S0);
		c.S0 = c.A1;
		v.WriteU32(c.SP + 32, c.S2);
		c.S2 = c.A2;
		v.WriteU32(c.SP + 28, c.S1);
		c.S1 = c.A3;
		v.WriteU32(c.SP + 40, c.RA);
		// Builds the LoadImage rectangle at SP+16 as four halfwords: A3, the first stack argument,
		// the adjusted width and the third stack argument.
		v.WriteU16(c.SP + 16, (ushort)c.S1);
		v.WriteU16(c.SP + 22, (ushort)c.V0);
		c.V0 = 1;
		v.WriteU16(c.SP + 18, (ushort)c.S3);
		if (c.S0 == c.V0) {
			// Mode 1 halves the width, rounding toward zero by adding the sign bit: 128 gives 64,
			// −5 gives −2.
			c.V0 = c.V1 >> 31;
			c.V0 = c.V1 + c.V0;
			c.V0 = (uint)((int)c.V0 >> 1);
			v.WriteU16(c.SP + 20, (ushort)c.V0);
		} else {
			c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
			if (c.V0 != 0) {
				if (c.S0 == 0) {
					c.V0 = c.V1;
					// Mode 0 divides by 4, adding 3 first for negatives: 128 gives 32.
					if ((int)c.V1 < 0) {
						c.V0 = c.V1 + 3;
					}
					c.V0 = (uint)((int)c.V0 >> 2);
					v.WriteU16(c.SP + 20, (ushort)c.V0);
				}
			} else {
				c.V0 = 2;
				if (c.S0 == c.V0) {
					// Mode 2 keeps the width; only modes 0, 1 and 2 write the width halfword.
					v.WriteU16(c.SP + 20, (ushort)c.V1);
				}
			}
		}
		c.A0 = c.SP + 16;
		c.A1 = c.T0;
		c.RA = 0x800111E0;
		LoadImage(c, m);
		c.A0 = c.S0;
		c.A1 = c.S2;
		c.A2 = c.S1;
		c.A3 = c.S3;
		c.RA = 0x800111F4;
		GetTPage(c, m);
		// GetTPage's result is cut to 16 bits as the return value.
		c.V0 = c.V0 & 0xFFFF;
		c.RA = v.ReadU32(c.SP + 40);
		c.S3 = v.ReadU32(c.SP + 36);
		c.S2 = v.ReadU32(c.SP + 32);
		c.S1 = v.ReadU32(c.SP + 28);
		c.S0 = v.ReadU32(c.SP + 24);
		c.SP = c.SP + 48;
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void LoadClut(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		c.SP = c.SP - 40;
		c.V0 = c.A0;
		v.WriteU32(c.SP + 24, c.S0);
		c.S0 = c.A1;
		v.WriteU32(c.SP + 28, c.S1);
		c.S1 = c.A2;
		c.A0 = c.SP + 16;
		c.A1 = c.V0;
		// Rectangle is A1, A2 with width 256 and height 1; A0 is the source passed to LoadImage.
		c.V0 = 0x00000100;
		v.WriteU16(c.SP + 20, (ushort)c.V0);
		c.V0 = 0x00000001;
		v.WriteU32(c.SP + 32, c.RA);
		v.WriteU16(c.SP + 16, (ushort)c.S0);
		v.WriteU16(c.SP + 18, (ushort)c.S1);
		v.WriteU16(c.SP + 22, (ushort)c.V0);
		c.RA = 0x80011258;
		LoadImage(c, m);
		c.A0 = c.S0;
		c.A1 = c.S1;
		c.RA = 0x80011264;
		GetClut(c, m);
		c.V0 = c.V0 & 0xFFFF;
		c.RA = v.ReadU32(c.SP + 32);
		c.S1 = v.ReadU32(c.SP + 28);
		c.S0 = v.ReadU32(c.SP + 24);
		c.SP = c.SP + 40;
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetDefDrawEnv(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		c.SP = c.SP - 24;
		v.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.V0 = 0x00000001;
		// The fifth argument, the height, is at the caller's SP+16, so +40 after the 24-byte
		// frame.
		c.V1 = v.ReadU32(c.SP + 40);
		c.A0 = 0x00000000;
		v.WriteU32(c.SP + 20, c.RA);
		v.WriteU16(c.S0, (ushort)(c.A1));
		v.WriteU16(c.S0 + 8, (ushort)(c.A1));
		c.A1 = 0x00000000;
		v.WriteU16(c.S0 + 2, (ushort)(c.A2));
		v.WriteU16(c.S0 + 10, (ushort)(c.A2));
		c.A2 = 0x00000280;
		v.WriteU16(c.S0 + 4, (ushort)(c.A3));
		c.A3 = 0x00000000;
		v.WriteU16(c.S0 + 12, (ushort)(0));
		v.WriteU16(c.S0 + 14, (ushort)(0));
		v.WriteU16(c.S0 + 16, (ushort)(0));
		v.WriteU16(c.S0 + 18, (ushort)(0));
		v.WriteU8(c.S0 + 25, (byte)(0));
		v.WriteU8(c.S0 + 26, (byte)(0));
		v.WriteU8(c.S0 + 27, (byte)(0));
		v.WriteU8(c.S0 + 22, (byte)(c.V0));
		v.WriteU16(c.S0 + 6, (ushort)(c.V1));
		// Byte 23 is 0 when the height is exactly 480 and 1 otherwise, e.g. 240 gives 1.
		c.V1 = c.V1 ^ 480;
		c.V1 = ((0u < c.V1) ? 1u : 0u);
		v.WriteU8(c.S0 + 23, (byte)(c.V1));
		c.RA = 0x800112F0;
		// GetTPage is called with 0, 0, 0x280, 0 and its result goes to offset 20; V0 returns the
		// record pointer.
		GetTPage(c, m);
		v.WriteU16(c.S0 + 20, (ushort)(c.V0));
		c.V0 = c.S0;
		v.WriteU8(c.V0 + 24, (byte)(0));
		c.RA = v.ReadU32(c.SP + 20);
		c.S0 = v.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetDefDispEnv(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		// Leaf routine with no frame, so the fifth argument is read straight from SP+16.
		c.V1 = v.ReadU32(c.SP + 16);
		c.V0 = c.A0;
		v.WriteU16(c.V0, (ushort)(c.A1));
		v.WriteU16(c.V0 + 2, (ushort)(c.A2));
		v.WriteU16(c.V0 + 4, (ushort)(c.A3));
		v.WriteU16(c.V0 + 8, (ushort)(0));
		v.WriteU16(c.V0 + 10, (ushort)(0));
		v.WriteU16(c.V0 + 12, (ushort)(0));
		v.WriteU16(c.V0 + 14, (ushort)(0));
		v.WriteU8(c.V0 + 17, (byte)(0));
		v.WriteU8(c.V0 + 16, (byte)(0));
		v.WriteU8(c.V0 + 19, (byte)(0));
		v.WriteU8(c.V0 + 18, (byte)(0));
		v.WriteU16(c.V0 + 6, (ushort)(c.V1));
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetDumpFnt(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		// Negative A0 is ignored. The limit word at 0x8002B810 must not be below A0; FntLoad_Impl
		// zeroes it, after which only A0 = 0 is accepted.
		if ((int)c.A0 >= 0) {
			c.V0 = 0x80030000;
			c.V0 = v.ReadU32(c.V0 - 18416);
			c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = 0x80010000;
				c.V0 = c.V0 + 6492;
				c.At = 0x80030000;
				// Stores A0 at 0x8002B814 and the pointer 0x8001195C at 0x8002C264.
				v.WriteU32(c.At - 18412, c.A0);
				c.At = 0x80030000;
				v.WriteU32(c.At - 15772, c.V0);
			}
		}
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FntLoad(CpuContext c, IMemory m) {
		// When the PrepareDebugFont hook returns false, FntLoad_Impl does not run.
		if (!ZalriVel.Runtime.Context.PreHook.Run((global::System.Action<CpuContext, IMemory>)Recompiled.Translation.FontPatches.PrepareDebugFont, c, m)) {
			return;
		}
		FntLoad_Impl(c, m);
	}
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FntLoad_Impl(CpuContext c, IMemory m) {
		PSMemory v = (PSMemory)m;
		c.SP = c.SP - 48;
		v.WriteU32(c.SP + 40, c.S2);
		c.S2 = c.A0;
		v.WriteU32(c.SP + 36, c.S1);
		c.S1 = c.A1;
		v.WriteU32(c.SP + 32, c.S0);
		c.S0 = 0x80030000;
		// S0 = 0x8002B818, the source data; the palette uploads from it to (A0, A1 + 128) and its
		// handle goes to 0x80037E1C.
		c.S0 = c.S0 - 18408;
		c.A0 = c.S0;
		c.A1 = c.S2;
		v.WriteU32(c.SP + 44, c.RA);
		c.A2 = c.S1 + 128;
		c.RA = 0x800113C0;
		LoadClut(c, m);
		// The texture page uploads from S0 + 512 in mode 0 with width 128 and height 32, giving a
		// 32-halfword-wide rectangle at (A0, A1); the handle goes to 0x80037E18.
		c.A0 = c.S0 + 512;
		c.A1 = 0x00000000;
		c.A2 = 0x00000000;
		c.At = 0x80030000;
		v.WriteU16(c.At + 32284, (ushort)(c.V0));
		c.V0 = 0x00000080;
		v.WriteU32(c.SP + 20, c.V0);
		c.V0 = 0x00000020;
		c.A3 = c.S2;
		v.WriteU32(c.SP + 16, c.S1);
		v.WriteU32(c.SP + 24, c.V0);
		c.RA = 0x800113F0;
		LoadTPage(c, m);
		c.A0 = 0x80030000;
		c.A0 = c.A0 - 18592;
		c.A1 = 0x00000000;
		c.At = 0x80030000;
		v.WriteU16(c.At + 32280, (ushort)(c.V0));
		c.At = 0x80030000;
		// Resets the limit used by SetDumpFnt, then clears 0xB0 bytes at 0x8002B760.
		v.WriteU32(c.At - 18416, 0);
		c.A2 = 0x000000B0;
		c.RA = 0x80011414;
		memset(c, m);
		c.RA = v.ReadU32(c.SP + 44);
		c.S2 = v.ReadU32(c.SP + 40);
		c.S1 = v.ReadU32(c.SP + 36);
		c.S0 = v.ReadU32(c.SP + 32);
		c.SP = c.SP + 48;
	}
}
