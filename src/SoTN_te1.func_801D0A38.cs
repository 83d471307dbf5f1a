/*
 * Three entity routines that share one per-entity field layout. func_801D0C68 runs a state machine
 * on the object in A0, driven by the step halfword at +44 and a jump table. Its branches cover
 * setup, turning, moving, animating, spawning children and destroying itself. One branch calls
 * func_801D0A38, which works on the object behind a fixed global pointer word: it advances that
 * object's spin and scale counters, builds a GTE matrix and projects four fixed vertices into the
 * polygon record linked at +124. func_801D1150 reads +48 and +131, the same offsets the spawn loop
 * in func_801D0C68 fills on each child it creates. Each routine carves a frame from SP, saves the
 * callee-saved registers it uses and restores them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_te1
	{
		// Address: 0x801D0A38
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D0A38(CpuContext c, IMemory m)
		{
			PSMemory a = ((PSMemory)m);
			// A3 is the object pointer held in the fixed global word. Later steps re-read that
			// word instead of keeping A3, since A3 is caller-saved and the calls below may change
			// it.
			c.A3 = 2147942400;
			c.A3 = a.ReadU32(c.A3 - 15764);
			// Frame of 128 bytes. SP+96..103 hold the base angle vector and SP+64..95 the matrix.
			// SP+48..59 hold a vector used first for translation, then for scale. SP+40..45 hold
			// the extra angles, SP+104/108 the two words RotTransPers4 returns, and SP+16..39 its
			// stack arguments.
			c.SP = c.SP - 128;
			a.WriteU32(c.SP + 120, c.RA);
			a.WriteU32(c.SP + 116, c.S1);
			a.WriteU32(c.SP + 112, c.S0);
			c.A1 = 2149318656;
			c.A1 = c.A1 - 5152;
			// Each left/right word pair copies 8 bytes from the fixed table into SP+96 without
			// needing 4-byte alignment; this becomes the vector passed to RotMatrix.
			c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = a.ReadWordRight(c.V0, c.A1);
			c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
			c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
			a.WriteWordLeft(c.SP + 99, c.V0);
			a.WriteWordRight(c.SP + 96, c.V0);
			a.WriteWordLeft(c.SP + 103, c.V1);
			a.WriteWordRight(c.SP + 100, c.V1);
			// Byte +136 is a sub-state: 0 runs the one-time setup below and 1 advances the
			// counters at L0. Any other value draws with the counters unchanged.
			c.V1 = a.ReadU8(c.A3 + 136);
			if (c.V1 == 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				if (c.V1 != c.V0)
				{
					goto L1;
				}
				goto L0;
			}
			// Setup starts the scale at +140 at 0 and sets the colour bytes +4..6 to 192. The
			// whole word at +4, including byte +7, is then copied to +16, +28 and +40.
			c.A2 = a.ReadU32(c.A3 + 124);
			c.V0 = 192;
			a.WriteU16(c.A3 + 140, 0);
			a.WriteU8(c.A2 + 6, (byte)c.V0);
			a.WriteU8(c.A2 + 5, (byte)c.V0);
			a.WriteU8(c.A2 + 4, (byte)c.V0);
			c.V1 = a.ReadU32(c.A2 + 4);
			c.A0 = a.ReadU32(c.A2 + 4);
			c.A1 = a.ReadU32(c.A2 + 4);
			c.V0 = 55;
			a.WriteU16(c.A2 + 50, (ushort)c.V0);
			a.WriteU32(c.A2 + 16, c.V1);
			a.WriteU32(c.A2 + 28, c.A0);
			a.WriteU32(c.A2 + 40, c.A1);
			// Setting +136 to 1 makes later calls take the L0 branch; this call goes straight to
			// drawing without incrementing.
			c.V1 = 2147942400;
			c.V1 = a.ReadU32(c.V1 - 15764);
			c.V0 = 1;
			a.WriteU8(c.V1 + 136, (byte)c.V0);
			goto L1;
			
		L0:
			c.V0 = a.ReadU16(c.A3 + 142);
			c.V1 = a.ReadU16(c.A3 + 140);
			c.V0 = c.V0 + 256;
			c.V1 = c.V1 + 512;
			a.WriteU16(c.A3 + 142, (ushort)c.V0);
			a.WriteU16(c.A3 + 140, (ushort)c.V1);
			
		L1:
			c.A0 = 512;
			c.RA = 2149387012;
			SoTN_main.SetGeomScreen(c, m);
			c.V0 = 2147942400;
			c.V0 = a.ReadU32(c.V0 - 15764);
			// The screen offset comes from the signed halfwords at +2 and +6. X moves 10 toward
			// the side picked by +20 (+10 when nonzero, −10 when zero) and Y moves up by 2; e.g.
			// (128, 100) with +20 nonzero gives (138, 98).
			c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
			c.V1 = a.ReadU16(c.V0 + 20);
			c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
			if (c.V1 != 0)
			{
				c.A0 = c.A0 + 10;
			}
			else
			{
				c.A0 = c.A0 - 10;
			}
			c.A1 = c.A1 - 2;
			c.RA = 2149387064;
			SoTN_main.SetGeomOffset(c, m);
			c.V0 = 2147942400;
			c.V0 = a.ReadU32(c.V0 - 15764);
			// Angle vector at SP+40: X is 0 and Z is the spin counter at +142. Y is −736 when +20
			// is nonzero and 736 otherwise; 4294966560 is −736, stored as its low 16 bits.
			a.WriteU16(c.SP + 40, 0);
			c.V0 = a.ReadU16(c.V0 + 20);
			if (c.V0 != 0)
			{
				c.V0 = 4294966560;
			}
			else
			{
				c.V0 = 4294966560;
				c.V0 = 736;
			}
			a.WriteU16(c.SP + 42, (ushort)c.V0);
			c.A0 = c.SP + 96;
			c.V0 = 2147942400;
			c.V0 = a.ReadU32(c.V0 - 15764);
			c.S0 = c.SP + 64;
			c.V0 = a.ReadU16(c.V0 + 142);
			c.A1 = c.S0;
			a.WriteU16(c.SP + 44, (ushort)c.V0);
			c.RA = 2149387132;
			// RotMatrix builds the matrix at SP+64 from the table angles, then RotMatrixZ and
			// RotMatrixY apply the spin and the ±736 turn on top. Changing this order changes the
			// final orientation.
			SoTN_main.RotMatrix(c, m);
			c.A0 = (uint)(short)a.ReadU16(c.SP + 44);
			c.A1 = c.S0;
			c.RA = 2149387144;
			SoTN_main.RotMatrixZ(c, m);
			c.A0 = (uint)(short)a.ReadU16(c.SP + 42);
			c.A1 = c.S0;
			c.RA = 2149387156;
			SoTN_main.RotMatrixY(c, m);
			c.A0 = c.S0;
			c.S1 = c.SP + 48;
			c.A1 = c.S1;
			c.V0 = 512;
			// Translation (0, 0, 512) equals the SetGeomScreen distance set above.
			a.WriteU32(c.SP + 48, 0);
			a.WriteU32(c.SP + 52, 0);
			a.WriteU32(c.SP + 56, c.V0);
			c.RA = 2149387188;
			SoTN_main.TransMatrix(c, m);
			c.V1 = 2147942400;
			c.V1 = a.ReadU32(c.V1 - 15764);
			c.A0 = c.S0;
			// The vector slots are rewritten as the scale (s, s, 4096), with s from +140, so only
			// X and Y follow the counter. This must come after TransMatrix has read the same slots
			// as the translation.
			c.V0 = (uint)(short)a.ReadU16(c.V1 + 140);
			c.A1 = c.S1;
			a.WriteU32(c.SP + 48, c.V0);
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 140);
			c.V0 = 4096;
			a.WriteU32(c.SP + 56, c.V0);
			a.WriteU32(c.SP + 52, c.V1);
			c.RA = 2149387232;
			SoTN_main.ScaleMatrix(c, m);
			c.A0 = c.S0;
			c.RA = 2149387240;
			// Rotation and translation are loaded only after the matrix holds both the scale and
			// the translation.
			SoTN_main.SetRotMatrix(c, m);
			c.A0 = c.S0;
			c.RA = 2149387248;
			SoTN_main.SetTransMatrix(c, m);
			// RotTransPers4 takes four 8-byte vertices from the fixed table in A0..A3. Stack slots
			// 16..28 point at the polygon's screen-position fields +8, +20, +32 and +44, and
			// SP+104/108 receive its two scalar outputs, which are not read here.
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9896;
			c.A1 = 2149056512;
			c.A1 = c.A1 + 9904;
			c.V0 = 2147942400;
			c.V0 = a.ReadU32(c.V0 - 15764);
			c.A3 = 2149056512;
			c.A3 = c.A3 + 9920;
			c.A2 = a.ReadU32(c.V0 + 124);
			c.V0 = c.SP + 104;
			a.WriteU32(c.SP + 32, c.V0);
			c.V0 = c.SP + 108;
			a.WriteU32(c.SP + 36, c.V0);
			c.V0 = c.A2 + 8;
			a.WriteU32(c.SP + 16, c.V0);
			c.V0 = c.A2 + 20;
			a.WriteU32(c.SP + 20, c.V0);
			c.V0 = c.A2 + 32;
			a.WriteU32(c.SP + 24, c.V0);
			c.V0 = c.A2 + 44;
			c.A2 = 2149056512;
			c.A2 = c.A2 + 9912;
			a.WriteU32(c.SP + 28, c.V0);
			c.RA = 2149387344;
			SoTN_main.RotTransPers4(c, m);
			c.RA = a.ReadU32(c.SP + 120);
			c.S1 = a.ReadU32(c.SP + 116);
			c.S0 = a.ReadU32(c.SP + 112);
			c.SP = c.SP + 128;
			return;
		}
		// Address: 0x801D0C68
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D0C68(CpuContext c, IMemory m)
		{
			PSMemory a = ((PSMemory)m);
			// S1 keeps the entity across every call; S0..S5 are saved because the polygon setup
			// and the spawn loop use them.
			c.SP = c.SP - 48;
			a.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 40, c.RA);
			a.WriteU32(c.SP + 36, c.S5);
			a.WriteU32(c.SP + 32, c.S4);
			a.WriteU32(c.SP + 28, c.S3);
			a.WriteU32(c.SP + 24, c.S2);
			a.WriteU32(c.SP + 16, c.S0);
			// When bit 0x100 of the flags at +52 is set, 8 is passed to the routine at 2149336440
			// before the step is read. That same routine receives 2, 4 and 7 from the branches
			// below.
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0)
			{
				c.A0 = 8;
				c.RA = 2149387432;
				Dispatcher.Call(c, m, 2149336440);
			}
			// Steps 9 and above skip every branch and only restore registers. Steps 0..8 index a
			// table of code addresses 4 bytes apart, e.g. step 3 reads the word at table+12.
			c.V1 = a.ReadU16(c.S1 + 44);
			c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L_801D1128;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149318656;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At - 5144);
			switch (c.V0)
			{
				case 2149387476:
					goto L_801D0CD4;
				case 2149387688:
					goto L_801D0DA8;
				case 2149387728:
					goto L_801D0DD0;
				case 2149387800:
					goto L_801D0E18;
				case 2149387904:
					goto L_801D0E80;
				case 2149388024:
					goto L_801D0EF8;
				case 2149388092:
					goto L_801D0F3C;
				case 2149388344:
					goto L_801D1038;
				case 2149388584:
					goto L_801D1128;
			}
			// A table word matching none of the listed addresses is handed to the dispatcher as a
			// jump target, and this method returns right after.
			Dispatcher.Call(c, m, c.V0);
			return;
		// 0x801D0CD4
		L_801D0CD4:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 2816;
			c.RA = 2149387492;
			// Loads defaults from 2149056512+2816 and sets byte +129 to 80. It then calls through
			// the function pointer in a fixed global word with A0=4 and A1=1.
			TE1_InitializeEntity(c, m);
			c.A0 = 4;
			c.V0 = 80;
			a.WriteU8(c.S1 + 129, (byte)c.V0);
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14668);
			c.A1 = 1;
			c.RA = 2149387524;
			Dispatcher.Call(c, m, c.V0);
			// The result is sign-extended from 16 bits, and −1 sends the entity straight to
			// L_Destroy. Otherwise index n picks a 52-byte record: 2n+n = 3n, ×4 = 12n, +n = 13n,
			// ×4 = 52n, so n = 3 gives offset 156.
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295;
			if (c.A1 == c.V0)
			{
				c.V0 = c.A1 << 1;
				goto L_Destroy;
			}
			c.V0 = c.A1 << 1;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 = c.V1 + 27292;
			c.S0 = c.V0 + c.V1;
			c.A0 = c.S0;
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V1 = 8388608;
			// The index goes to +100 and the record pointer to +124, which the fade and draw
			// branches read back. Bit 0x800000 is also set in the flags at +52.
			a.WriteU32(c.S1 + 100, c.A1);
			a.WriteU32(c.S1 + 124, c.S0);
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S1 + 52, c.V0);
			c.RA = 2149387604;
			TE1_UnkPolyFunc2(c, m);
			// After TE1_UnkPolyFunc2 prepares the record, fixed halfwords and byte pairs are
			// written into it, and +38 becomes the entity's +36 value plus one.
			c.V0 = 18;
			a.WriteU16(c.S0 + 26, (ushort)c.V0);
			c.V0 = 534;
			a.WriteU16(c.S0 + 14, (ushort)c.V0);
			c.V0 = 192;
			a.WriteU8(c.S0 + 36, (byte)c.V0);
			a.WriteU8(c.S0 + 12, (byte)c.V0);
			c.V0 = 255;
			a.WriteU8(c.S0 + 48, (byte)c.V0);
			a.WriteU8(c.S0 + 24, (byte)c.V0);
			c.V0 = 64;
			a.WriteU8(c.S0 + 25, 0);
			a.WriteU8(c.S0 + 13, 0);
			a.WriteU8(c.S0 + 49, (byte)c.V0);
			a.WriteU8(c.S0 + 37, (byte)c.V0);
			c.V0 = a.ReadU16(c.S1 + 36);
			c.V1 = 8;
			a.WriteU16(c.S0 + 50, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S0 + 38, (ushort)c.V0);
			goto L_801D1128;
		// 0x801D0DA8
		L_801D0DA8:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9548;
			c.RA = 2149387704;
			// A nonzero return passes 2 to the 2149336440 routine; zero skips that call.
			TE1_UnkCollisionFunc3(c, m);
			if (c.V0 == 0)
			{
				goto L_801D1128;
			}
			c.A0 = 2;
			c.RA = 2149387720;
			Dispatcher.Call(c, m, 2149336440);
			goto L_801D1128;
		// 0x801D0DD0
		L_801D0DD0:
			c.RA = 2149387736;
			// The low bit of the side result is inverted into +20: bit 0 gives 1, bit 1 gives 0.
			// This flag picks signs throughout this code.
			TE1_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1;
			c.V0 = c.V0 ^ 1;
			a.WriteU16(c.S1 + 20, (ushort)c.V0);
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9628;
			c.A1 = c.S1;
			c.RA = 2149387764;
			TE1_AnimateEntity(c, m);
			c.RA = 2149387772;
			// A signed result below 96 passes 4 to the 2149336440 routine; 96 or more leaves it
			// uncalled.
			Dispatcher.Call(c, m, 2149333476);
			c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
			if (c.V0 == 0)
			{
				goto L_801D1128;
			}
			c.A0 = 4;
			c.RA = 2149387792;
			Dispatcher.Call(c, m, 2149336440);
			goto L_801D1128;
		// 0x801D0E18
		L_801D0E18:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9572;
			c.A1 = c.S1;
			c.RA = 2149387816;
			// A return of 0 re-reads the side. Either way +128 takes the low byte of +20, and the
			// speed at +8 becomes 32768 when that byte is nonzero, or 4294934528 (−32768) when it
			// is zero.
			TE1_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				c.RA = 2149387832;
				TE1_GetSideToPlayer(c, m);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				a.WriteU16(c.S1 + 20, (ushort)c.V0);
			}
			c.V0 = a.ReadU8(c.S1 + 20);
			a.WriteU8(c.S1 + 128, (byte)c.V0);
			c.V0 = a.ReadU8(c.S1 + 128);
			if (c.V0 != 0)
			{
				c.V0 = 32768;
			}
			else
			{
				c.V0 = 32768;
				c.V0 = 4294934528;
			}
			a.WriteU32(c.S1 + 8, c.V0);
			c.RA = 2149387884;
			// A signed result below 76 writes step 4 straight into +44. Both paths then run
			// TE1_CheckSurroundings.
			Dispatcher.Call(c, m, 2149333476);
			c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = 4;
				goto L_CheckSurroundings;
			}
			c.V0 = 4;
			a.WriteU16(c.S1 + 44, (ushort)c.V0);
			goto L_CheckSurroundings;
		// 0x801D0E80
		L_801D0E80:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9588;
			c.A1 = c.S1;
			c.RA = 2149387920;
			TE1_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				c.RA = 2149387936;
				TE1_GetSideToPlayer(c, m);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				a.WriteU16(c.S1 + 20, (ushort)c.V0);
			}
			c.V0 = a.ReadU8(c.S1 + 20);
			// Here +128 takes the inverse of +20, flipping the speed sign: +20 = 1 gives +128 = 0
			// and a speed of −32768.
			c.V0 = c.V0 ^ 1;
			a.WriteU8(c.S1 + 128, (byte)c.V0);
			c.V0 = a.ReadU8(c.S1 + 128);
			if (c.V0 != 0)
			{
				c.V0 = 32768;
			}
			else
			{
				c.V0 = 32768;
				c.V0 = 4294934528;
			}
			a.WriteU32(c.S1 + 8, c.V0);
			c.RA = 2149387992;
			Dispatcher.Call(c, m, 2149333476);
			// The test is reversed from the previous branch: 93 or more writes step 3, and below
			// 93 keeps the current step.
			c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
			if (c.V0 != 0)
			{
				c.V0 = 3;
			}
			else
			{
				c.V0 = 3;
				a.WriteU16(c.S1 + 44, (ushort)c.V0);
			}
		L_CheckSurroundings:
			c.RA = 2149388016;
			TE1_CheckSurroundings(c, m);
			goto L_801D1128;
		// 0x801D0EF8
		L_801D0EF8:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9640;
			c.A1 = c.S1;
			c.RA = 2149388040;
			// On a return of 0, byte +136 (the offset func_801D0A38 uses as its sub-state) is
			// cleared and 7 goes to the 2149336440 routine. Sound 1558 plays on any call where
			// word +80 equals 2.
			TE1_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				a.WriteU8(c.S1 + 136, 0);
				c.A0 = 7;
				c.RA = 2149388060;
				Dispatcher.Call(c, m, 2149336440);
			}
			c.V1 = a.ReadU32(c.S1 + 80);
			c.V0 = 2;
			if (c.V1 != c.V0)
			{
				goto L_801D1128;
			}
			c.A0 = 1558;
			c.RA = 2149388084;
			TE1_PlaySfxPositional(c, m);
			goto L_801D1128;
		// 0x801D0F3C
		L_801D0F3C:
			c.V1 = a.ReadU16(c.S1 + 46);
			if (c.V1 == 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				if (c.V1 != c.V0)
				{
					goto L_Rotate;
				}
				goto L_DecreaseBrightness;
			}
			// Child type 51 is built at S1+188, so S1+190 is that child's +2. That field moves by
			// ±10 per +20 (e.g. 200 becomes 210 when +20 is nonzero), the child's +6 drops by 4
			// and it copies +20.
			c.S0 = c.S1 + 188;
			c.A0 = 51;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149388144;
			TE1_CreateEntityFromEntity(c, m);
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 != 0)
			{
				c.V0 = a.ReadU16(c.S1 + 190);
				c.V0 = c.V0 + 10;
			}
			else
			{
				c.V0 = a.ReadU16(c.S1 + 190);
				c.V0 = c.V0 - 10;
			}
			a.WriteU16(c.S1 + 190, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V0 = c.V0 - 4;
			a.WriteU16(c.S0 + 6, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 20);
			a.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 46, (ushort)c.V0);
			goto L_Rotate;
		L_DecreaseBrightness:
			c.A0 = a.ReadU32(c.S1 + 124);
			c.A1 = 5;
			c.RA = 2149388248;
			TE1_PrimDecreaseBrightness(c, m);
		L_Rotate:
			c.RA = 2149388256;
			// After drawing, a return of 0 from AnimateEntity sets the polygon's +50 to 8 and
			// increments +130. The low 3 bits of +130 pick one of 8 bytes at 2149056512+9876 for
			// +129 (e.g. 15 → 16 → index 0), and 4 goes to the 2149336440 routine.
			func_801D0A38(c, m);
			c.A0 = 2149056512;
			c.A0 = c.A0 + 9708;
			c.A1 = c.S1;
			c.RA = 2149388272;
			TE1_AnimateEntity(c, m);
			if (c.V0 != 0)
			{
				c.V0 = 8;
				goto L_801D1128;
			}
			c.V0 = 8;
			c.S0 = a.ReadU32(c.S1 + 124);
			a.WriteU16(c.S0 + 50, (ushort)c.V0);
			c.V0 = a.ReadU8(c.S1 + 130);
			c.V0 = c.V0 + 1;
			a.WriteU8(c.S1 + 130, (byte)c.V0);
			c.V0 = c.V0 & 7;
			c.At = 2149056512;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU8(c.At + 9876);
			c.A0 = 4;
			a.WriteU8(c.S1 + 129, (byte)c.V0);
			c.RA = 2149388336;
			Dispatcher.Call(c, m, 2149336440);
			goto L_801D1128;
		// 0x801D1038
		L_801D1038:
			c.S2 = 0;
			c.S5 = 2148007936;
			c.S5 = c.S5 - 11512;
			c.S4 = 0;
			c.S3 = 2149056512;
			c.S3 = c.S3 + 9844;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A0 = c.S5;
				c.A1 = c.S5 + 6016;
				c.RA = 2149388380;
				TE1_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 53;
					goto L_PlaySpawnSfx;
				}
				c.A0 = 53;
				c.A1 = c.S0;
				c.RA = 2149388400;
				TE1_CreateEntityFromCurrentEntity(c, m);
				// Per child i, +48 = i, +20 copies the parent, and +131 = byte i at
				// 2149056512+9772. +2 is shifted by halfword i at +9844 (subtracted when +20 is
				// nonzero), and +6 gains halfword i at +9860. +8 and +12 take word i at +9780 and
				// +9812.
				c.V0 = a.ReadU16(c.S1 + 20);
				a.WriteU16(c.S0 + 48, (ushort)c.S2);
				a.WriteU16(c.S0 + 20, (ushort)c.V0);
				c.At = 2149056512;
				c.At = c.At + c.S2;
				c.V0 = a.ReadU8(c.At + 9772);
				a.WriteU8(c.S0 + 131, (byte)c.V0);
				c.V0 = a.ReadU16(c.S1 + 20);
				if (c.V0 != 0)
				{
					c.V0 = a.ReadU16(c.S0 + 2);
					c.V1 = a.ReadU16(c.S3);
					c.V0 = c.V0 - c.V1;
				}
				else
				{
					c.V0 = a.ReadU16(c.S0 + 2);
					c.V1 = a.ReadU16(c.S3);
					c.V0 = c.V0 + c.V1;
				}
				a.WriteU16(c.S0 + 2, (ushort)c.V0);
				c.V0 = a.ReadU16(c.S0 + 6);
				c.At = 2149056512;
				c.At = c.At + c.S4;
				c.V1 = a.ReadU16(c.At + 9860);
				c.S4 = c.S4 + 2;
				c.V0 = c.V0 + c.V1;
				c.V1 = c.S2 << 2;
				a.WriteU16(c.S0 + 6, (ushort)c.V0);
				c.At = 2149056512;
				c.At = c.At + c.V1;
				c.V0 = a.ReadU32(c.At + 9780);
				a.WriteU32(c.S0 + 8, c.V0);
				c.At = 2149056512;
				c.At = c.At + c.V1;
				c.V0 = a.ReadU32(c.At + 9812);
				c.S2 = c.S2 + 1;
				a.WriteU32(c.S0 + 12, c.V0);
				// The loop ends when i reaches 6, so children 0 to 5 exist only if no allocation
				// fails.
				c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.S3 = c.S3 + 2;
			}
			c.S3 = c.S3 + 2;
		L_PlaySpawnSfx:
			c.A0 = 1580;
			c.RA = 2149388576;
			TE1_PlaySfxPositional(c, m);
		L_Destroy:
			c.A0 = c.S1;
			c.RA = 2149388584;
			TE1_DestroyEntity(c, m);
		// 0x801D1128
		L_801D1128:
			c.RA = a.ReadU32(c.SP + 40);
			c.S5 = a.ReadU32(c.SP + 36);
			c.S4 = a.ReadU32(c.SP + 32);
			c.S3 = a.ReadU32(c.SP + 28);
			c.S2 = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 48;
			return;
		}
		// Address: 0x801D1150
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D1150(CpuContext c, IMemory m)
		{
			PSMemory a = ((PSMemory)m);
			c.SP = c.SP - 24;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20, c.RA);
			// A nonzero step at +44 runs the countdown; zero runs the setup.
			c.V0 = a.ReadU16(c.S0 + 44);
			if (c.V0 != 0)
			{
				// Byte +131 counts down on its low 8 bits, so a starting 0 wraps to 255. While
				// nonzero, +30 grows by the halfword at 2149056512+9756 indexed by +48 (index 3
				// reads +9762). Then the 2149333704 routine and func_801C3A98 run.
				c.V0 = a.ReadU8(c.S0 + 131);
				c.V0 = c.V0 - 1;
				a.WriteU8(c.S0 + 131, (byte)c.V0);
				c.V0 = c.V0 & 255;
				if (c.V0 == 0)
				{
					c.V0 = 2;
				}
				else
				{
					c.V0 = 2;
					c.V0 = a.ReadU16(c.S0 + 48);
					c.V1 = a.ReadU16(c.S0 + 30);
					c.V0 = c.V0 << 1;
					c.At = 2149056512;
					c.At = c.At + c.V0;
					c.V0 = a.ReadU16(c.At + 9756);
					c.V1 = c.V1 + c.V0;
					a.WriteU16(c.S0 + 30, (ushort)c.V1);
					c.RA = 2149388724;
					Dispatcher.Call(c, m, 2149333704);
					c.RA = 2149388732;
					func_801C3A98(c, m);
					goto L_801D1190;
				}
				// At zero, +38 is set to 2 and +40 points 23488 past the base func_801D0A38 reads
				// its angle table from. +48 and +44 are cleared, so the next call takes the setup
				// branch with index 0.
				a.WriteU16(c.S0 + 38, (ushort)c.V0);
				c.V0 = 2149318656;
				c.V0 = c.V0 + 23488;
				a.WriteU32(c.S0 + 40, c.V0);
				a.WriteU16(c.S0 + 48, 0);
				a.WriteU16(c.S0 + 44, 0);
			}
			else
			{
				// Setup loads the same defaults as func_801D0C68, sets byte +25 to 4 and ORs
				// 0xC0202000 into the flags at +52. It also clears +60 and sets +86 to +48 plus
				// 29, e.g. 31 for index 2.
				c.A0 = 2149056512;
				c.A0 = c.A0 + 2816;
				c.RA = 2149388784;
				TE1_InitializeEntity(c, m);
				c.A0 = 3223322624;
				c.A0 = c.A0 | 8192;
				c.V0 = a.ReadU32(c.S0 + 52);
				c.V1 = 4;
				a.WriteU8(c.S0 + 25, (byte)c.V1);
				c.V1 = a.ReadU16(c.S0 + 20);
				c.V0 = c.V0 | c.A0;
				a.WriteU32(c.S0 + 52, c.V0);
				c.V0 = a.ReadU16(c.S0 + 48);
				a.WriteU16(c.S0 + 60, 0);
				c.V0 = c.V0 + 29;
				// Only when +20 is nonzero is the 32-bit speed at +8 negated, so the spawner's
				// table value is mirrored for that side.
				if (c.V1 == 0)
				{
					a.WriteU16(c.S0 + 86, (ushort)c.V0);
				}
				else
				{
					a.WriteU16(c.S0 + 86, (ushort)c.V0);
					c.V0 = a.ReadU32(c.S0 + 8);
					c.V0 = 0 - c.V0;
					a.WriteU32(c.S0 + 8, c.V0);
				}
			}
		L_801D1190:
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
			return;
		}
	}
}
