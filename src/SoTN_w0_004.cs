/*
 * Weapon routines that work on a shared CPU register context c and memory m: arguments arrive in
 * A0 and A1, results leave in V0, and routines that call out save RA and their S registers in a
 * frame cut from SP and restore them before returning. Several routines share two global words: an
 * entity pointer stored at 2147942400-15432, which the speed, deceleration and animation setters
 * act on, and a flag word at 2149056512-19688, which selects between slot pairs, buffer halves and
 * stat adjustments. Calls to other code go through Dispatcher.Call with a fixed address or a
 * function pointer loaded from memory, or directly to SoTN_main.LoadImage. EntityWeaponAttack
 * fills an entity from global state, picks a 16-byte record from a table, runs one-time setup on
 * its first active frame and hands the entity off when its timing window closes or a called
 * routine returns a negative value.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Recompiled functions of overlay w0_004.
    /// </summary>
	public static class SoTN_w0_004
	{
        // function prototype: void DestroyEntity(Entity* entity)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntity_w0_004(CpuContext c, IMemory m)
		{
			// Reserves a 24-byte frame, with S0 saved at SP+16 and RA at SP+20, so the dispatched
			// call below can overwrite both; the same offsets are read back at the end.
			c.SP = (uint)(c.SP-(uint)24u);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)16u),c.S0);
			// S0 keeps the entity pointer across the call, since A0 is reused for the call's
			// argument.
			c.S0 = c.A0;
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)20u),c.RA);
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.S0+(uint)52u));
			c.V1 = (uint)8388608u;
			// Masks bit 23 (8388608 is 1<<23) of the word at entity+52; the function-pointer call
			// runs only when that bit is set.
			c.V0 = c.V0&c.V1;
			if (c.V0 != 0)
			{
				c.V0 = (uint)2147745792u;
				// Loads a function pointer from the global word at 2147745792-14412 and calls it
				// with A0 set to the word at entity+100; RA is set first so the callee has a
				// return address.
				c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)14412u));
				c.A0 = (uint)((PSMemory)m).ReadU32((uint)(c.S0+(uint)100u));
				c.RA = (uint)2149036884u;
				Dispatcher.Call(c, m, c.V0);
			}
			/* a0 = s0; */
			c.A0 = c.S0;
			/* a1 = 47; */
			c.A1 = (uint)47u;
			/* v1 = 0; */
			c.V1 = (uint)0u;
			// Clears 47 consecutive words starting at the entity: V1 counts 1..47 and A0 advances
			// by 4 only while V1 stays below 47, so the last write lands at entity+184 and 188
			// bytes are zeroed in total.
			do
			{
				// Interrupts are polled once per pass, before each store.
				Interrupts.Poll(c,m);
				((PSMemory)m).WriteU32(c.A0,(uint)0u);
				/* v1 += 1; */
				c.V1 = (uint)(c.V1+(uint)1u);
				c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
				if (c.V0 == 0) break;
				c.A0 = (uint)(c.A0+(uint)4u);
			}
			while(true);
			c.A0 = (uint)(c.A0+(uint)4u);
			// Restores RA and S0 from the frame and releases its 24 bytes, reversing the prologue.
			c.RA = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)20u));
			c.S0 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)16u));
			c.SP = (uint)(c.SP+(uint)24u);
		}
        // function prototype: void LoadWeaponPalette(short index)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadWeaponPalette_w0_004(CpuContext c, IMemory m)
		{
			// Builds a 32-byte frame: RA is saved at SP+24, and SP+16..23 holds four halfwords
			// that are passed to LoadImage by address.
			c.SP = (uint)(c.SP-(uint)32u);
			c.V1 = (uint)2149056512u;
			// Reads the global flag word at 2149056512-19688; SetSpriteBank1, SetSpriteBank2,
			// SetWeaponProperties and EntityWeaponAttack read the same word.
			c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)19688u));
			c.A0 = c.A0<<2;
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)24u),c.RA);
			c.At = (uint)2149056512u;
			c.At = c.At+c.A0;
			// Fetches the source pointer from a word table at 2149056512-19692 indexed by index*4;
			// for example, index 2 reads 2149056512-19684.
			c.A1 = (uint)((PSMemory)m).ReadU32((uint)(c.At-(uint)19692u));
			c.V0 = c.V1<<1;
			c.V0 = c.V0+c.V1;
			// V0 = flag*3*256 = flag*768 bytes, which is 384 halfwords per flag value: flag 0
			// writes at the buffer start and flag 1 at buffer+768.
			c.V0 = c.V0<<8;
			c.V1 = (uint)2147942400u;
			// Destination buffer base; LoadImage later receives this same address.
			c.V1 = (uint)(c.V1-(uint)4660u);
			// A null source pointer skips both the copy and the upload, so only the destination
			// address is computed.
			if (c.A1 == 0)
			{
				c.V1 = c.V0+c.V1;
			}
			else
			{
				c.V1 = c.V0+c.V1;
				c.A0 = (uint)0u;
				// Copies exactly 384 halfwords (768 bytes) from the source into the flag-selected
				// half of the buffer, polling interrupts on each pass.
				for(;;)
				{
					Interrupts.Poll(c,m);
					c.V0 = (uint)((PSMemory)m).ReadU16(c.A1);
					c.A1 = (uint)(c.A1+(uint)2u);
					c.A0 = (uint)(c.A0+(uint)1u);
					((PSMemory)m).WriteU16(c.V1,(ushort)c.V0);
					c.V0 = (uint)((int)c.A0 < (int)384 ? 1 : 0);
					if (c.V0 == 0) break;
					/* v1 += 2; */
					c.V1 = (uint)(c.V1+(uint)2u);
				}
				c.V1 = (uint)(c.V1+(uint)2u);
				/* v0 = 0x0100; */
				c.V0 = (uint)256u;
				((PSMemory)m).WriteU16((uint)(c.SP+(uint)20u),(ushort)c.V0);
				// SP+16..22 are filled with the halfwords 0, 241, 256 and 3; 256*3 = 768
				// halfwords, so this block spans both 384-entry halves of the buffer, whichever
				// half was just written.
				c.V0 = (uint)3u;
				((PSMemory)m).WriteU16((uint)(c.SP+(uint)22u),(ushort)c.V0);
				c.V0 = (uint)241u;
				c.A0 = (uint)(c.SP+(uint)16u);
				c.A1 = (uint)2147942400u;
				c.A1 = (uint)(c.A1-(uint)4660u);
				((PSMemory)m).WriteU16((uint)(c.SP+(uint)16u),(ushort)0);
				((PSMemory)m).WriteU16((uint)(c.SP+(uint)18u),(ushort)c.V0);
				// LoadImage receives A0 = SP+16, the four halfwords, and A1 = the buffer base, not
				// the half that was just filled.
				c.RA = (uint)2149037072u;
				SoTN_main.LoadImage(c,m);
			}
			c.RA = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)24u));
			c.SP = (uint)(c.SP+(uint)32u);
		}
        // function prototype: void SetSpriteBank1(SpriteBank* spriteBank)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetSpriteBank1_w0_004(CpuContext c, IMemory m)
		{
			c.V1 = (uint)2147745792u;
			// Loads a base pointer from the global word at 2147745792-14456; the argument is
			// stored at +64 when the flag word at 2149056512-19688 is zero and at +72 otherwise.
			c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)14456u));
			c.V0 = (uint)2149056512u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)19688u));
			if (c.V0 == 0)
			{
				c.V1 = (uint)(c.V1+(uint)64u);
			}
			else
			{
				c.V1 = (uint)(c.V1+(uint)64u);
				c.V1 = (uint)(c.V1+(uint)8u);
			}
			((PSMemory)m).WriteU32(c.V1,c.A0);
		}
        // function prototype: void SetSpriteBank2(SpriteBank* spriteBank)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetSpriteBank2_w0_004(CpuContext c, IMemory m)
		{
			c.V1 = (uint)2147745792u;
			// Uses the same scheme as SetSpriteBank1 shifted four bytes higher (+68 for flag zero,
			// +76 otherwise), so the two setters and two flag values address four distinct words.
			c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)14456u));
			c.V0 = (uint)2149056512u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)19688u));
			if (c.V0 == 0)
			{
				c.V1 = (uint)(c.V1+(uint)68u);
			}
			else
			{
				c.V1 = (uint)(c.V1+(uint)68u);
				c.V1 = (uint)(c.V1+(uint)8u);
			}
			((PSMemory)m).WriteU32(c.V1,c.A0);
		}
        // function prototype: void SetWeaponAnimation(m16 animationSet)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetWeaponAnimation_w0_004(CpuContext c, IMemory m)
		{
			c.V0 = (uint)2147942400u;
			// Fetches the entity pointer held at 2147942400-15432, the same entity that SetSpeedX
			// and the deceleration routines act on.
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)15432u));
			((PSMemory)m).WriteU8((uint)(c.V0+(uint)172u),(byte)c.A0);
			// After storing the low byte of the argument at +172, the pointer is re-read from the
			// same word and the halfwords at +82 and +80 are cleared.
			c.V0 = (uint)2147942400u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)15432u));
			((PSMemory)m).WriteU16((uint)(c.V0+(uint)82u),(ushort)0u);
			((PSMemory)m).WriteU16((uint)(c.V0+(uint)80u),(ushort)0u);
			return;
		}
        // function prototype: void DecelerateX(short deceleration)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DecelerateX_w0_004(CpuContext c, IMemory m)
		{
			c.V1 = (uint)2147942400u;
			c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)15432u));
			// The speed at entity+8 is a signed 32-bit word; the argument moves it toward zero,
			// and the result is clamped so its sign never flips.
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V1+(uint)8u));
			if ((int)c.V0 < 0)
			{
				// Negative speed adds the deceleration. For example, -0x8000 + 0x3000 = -0x5000 is
				// stored, while -0x1000 + 0x3000 = 0x2000 would cross zero, so zero is written
				// over it.
				c.V0 = c.A0+c.V0;
				if ((int)c.V0 <= 0)
				{
					((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),c.V0);
					return;
				}
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),c.V0);
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),(uint)0u);
				return;
			}
			// Zero or positive speed subtracts instead: 0x5000 - 0x3000 = 0x2000 is kept, while
			// 0x1000 - 0x3000 goes negative and becomes zero, as does a zero speed with any
			// positive deceleration.
			c.V0 = c.V0-c.A0;
			if ((int)c.V0 >= 0)
			{
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),c.V0);
				return;
			}
			((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),c.V0);
			((PSMemory)m).WriteU32((uint)(c.V1+(uint)8u),(uint)0u);
		}
        // function prototype: void DecelerateY(short deceleration)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DecelerateY_w0_004(CpuContext c, IMemory m)
		{
			c.V1 = (uint)2147942400u;
			c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)15432u));
			// Applies the same clamped-toward-zero update as DecelerateX to the word at entity+12.
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V1+(uint)12u));
			if ((int)c.V0 < 0)
			{
				c.V0 = c.A0+c.V0;
				if ((int)c.V0 <= 0)
				{
					((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),c.V0);
					return;
				}
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),c.V0);
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),(uint)0u);
				return;
			}
			c.V0 = c.V0-c.A0;
			if ((int)c.V0 >= 0)
			{
				((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),c.V0);
				return;
			}
			((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),c.V0);
			((PSMemory)m).WriteU32((uint)(c.V1+(uint)12u),(uint)0u);
		}
        // function prototype: void SetSpeedX(short speedX)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetSpeedX_w0_004(CpuContext c, IMemory m)
		{
			c.A1 = (uint)2147942400u;
			c.A1 = (uint)((PSMemory)m).ReadU32((uint)(c.A1-(uint)15432u));
			// When the halfword at entity+20 equals 1, the speed is negated before it is stored at
			// entity+8; for example, 0x20000 becomes 0xFFFE0000. Any other value stores the speed
			// unchanged.
			c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.A1+(uint)20u));
			c.V0 = (uint)1u;
			if (c.V1 == c.V0)
			{
				c.A0 = (uint)(0u-c.A0);
			}
			((PSMemory)m).WriteU32((uint)(c.A1+(uint)8u),c.A0);
		}
		/// <summary>
		/// Takes a mode in A0. Mode 0 always calls the routine at 2149036828 with A0 =
		/// 2147942400+16280. Mode 1 makes the same call only when the halfword at 2147942400+12136
		/// is non-zero, then clears that halfword so a repeated call does nothing. Any other mode
		/// does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntityWeapon_w0_004(CpuContext c, IMemory m)
		{
			c.SP = (uint)(c.SP-(uint)24u);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)16u),c.S0);
			c.S0 = c.A0;
			// RA is saved on both paths because RA is restored at exit either way.
			if (c.S0 != 0)
			{
				((PSMemory)m).WriteU32((uint)(c.SP+(uint)20u),c.RA);
			}
			else
			{
				((PSMemory)m).WriteU32((uint)(c.SP+(uint)20u),c.RA);
				c.A0 = (uint)2147942400u;
				c.A0 = (uint)(c.A0+(uint)16280u);
				c.RA = (uint)2149037428u;
				Dispatcher.Call(c, m, 2149036828u);
			}
			c.V0 = (uint)1u;
			if (c.S0 == c.V0)
			{
				c.S0 = (uint)2147942400u;
				c.S0 = (uint)(c.S0+(uint)12136u);
				c.V0 = (uint)((PSMemory)m).ReadU16(c.S0);
				if (c.V0 != 0)
				{
					c.A0 = (uint)2147942400u;
					c.A0 = (uint)(c.A0+(uint)16280u);
					c.RA = (uint)2149037480u;
					Dispatcher.Call(c, m, 2149036828u);
					((PSMemory)m).WriteU16(c.S0,(ushort)0u);
				}
			}
			c.RA = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)20u));
			c.S0 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)16u));
			c.SP = c.SP+24u;
		}
        // function prototype: void SetWeaponProperties(Weapon* weapon, short weaponPropertiesSet)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetWeaponProperties_w0_004(CpuContext c, IMemory m)
		{
			// Reserves an 88-byte frame: SP+16 up to SP+72 is a 56-byte buffer filled by the first
			// call, and S0, S1 and RA are saved above it at +72, +76 and +80.
			c.SP = (uint)(c.SP-(uint)88u);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)72u),c.S0);
			c.S0 = c.A0;
			c.A0 = (uint)2149056512u;
			c.A0 = (uint)((PSMemory)m).ReadU32((uint)(c.A0-(uint)19688u));
			c.V0 = (uint)2147745792u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)14384u));
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)76u),c.S1);
			// S0 holds the weapon pointer and S1 the set number through both calls.
			c.S1 = c.A1;
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)80u),c.RA);
			c.A2 = (uint)((int)(short)((PSMemory)m).ReadU16((uint)(c.S0+(uint)174u)));
			c.A1 = (uint)(c.SP+(uint)16u);
			c.RA = (uint)2149037556u;
			// Calls the function pointer stored at 2147745792-14384 with A0 = flag word, A1 = the
			// stack buffer and A2 = the sign-extended halfword at weapon+174.
			Dispatcher.Call(c, m, c.V0);
			// Negative set numbers copy nothing; execution goes straight to the check on
			// weapon+60.
			if ((int)c.S1 < 0)
			{
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				// Sets 0 and 1 copy seven fields from buffer offsets 8, 12, 40, 26, 38, 42 and 48
				// (SP+24 onward) into weapon+64, +66, +60, +73 (a byte), +88, +106 and +50, then
				// pass the weapon to the function pointer at 2147745792-14332.
				if (c.V0 != 0)
				{
					c.V0 = (uint)2u;
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)24u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)64u),(ushort)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)28u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)66u),(ushort)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)56u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)60u),(ushort)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU8((uint)(c.SP+(uint)42u));
					((PSMemory)m).WriteU8((uint)(c.S0+(uint)73u),(byte)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)54u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)88u),(ushort)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)58u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)106u),(ushort)c.V0);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)64u));
					((PSMemory)m).WriteU16((uint)(c.S0+(uint)50u),(ushort)c.V0);
					c.V0 = (uint)2147745792u;
					c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)14332u));
					c.A0 = c.S0;
					c.RA = (uint)2149037692u;
					Dispatcher.Call(c, m, c.V0);
				}
				else
				{
					c.V0 = (uint)2u;
					// Set 2 copies only buffer offset 8 into weapon+64; sets 3 and above copy
					// nothing.
					if (c.S1 == c.V0)
					{
						c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.SP+(uint)24u));
						((PSMemory)m).WriteU16((uint)(c.S0+(uint)64u),(ushort)c.V0);
					}
				}
			}
			c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.S0+(uint)60u));
			c.V0 = (uint)4u;
			// This check runs for every set after any copy above: if the halfword at weapon+60 is
			// 4, weapon+64 is overwritten with 255.
			if (c.V1 != c.V0)
			{
				c.V0 = (uint)255u;
			}
			else
			{
				c.V0 = (uint)255u;
				((PSMemory)m).WriteU16((uint)(c.S0+(uint)64u),(ushort)c.V0);
			}
			// Restores RA, S1 and S0 from the offsets used at entry and releases the 88 bytes.
			c.RA = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)80u));
			c.S1 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)76u));
			c.S0 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)72u));
			c.SP = c.SP+88u;
			return;
		}
        // function prototype: void EntityWeaponAttack(EntityData* entityData)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityWeaponAttack_w0_004(CpuContext c, IMemory m)
		{
			c.V0 = (uint)2147942400u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0+(uint)13272u));
			// A 32-byte frame saves S0, S1, S2 and RA; S1 holds the entity and S2 a record pointer
			// for the rest of the routine.
			c.SP = (uint)(c.SP-(uint)32u);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)20u),c.S1);
			c.S1 = c.A0;
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)28u),c.RA);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)24u),c.S2);
			((PSMemory)m).WriteU32((uint)(c.SP+(uint)16u),c.S0);
			((PSMemory)m).WriteU32(c.S1,c.V0);
			// The entity's first two words (+0 and +4) are copied from the global words at
			// 2147942400+13272 and +13276 before anything else.
			c.V0 = (uint)2147942400u;
			c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0+(uint)13276u));
			((PSMemory)m).WriteU32((uint)(c.S1+(uint)4u),c.V0);
			c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)48u));
			c.V1 = (uint)2147942400u;
			c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.V1+(uint)13292u));
			// Selects a 16-byte record: (halfword >> 4) & 2032 keeps bits 8..14 of entity+48 as a
			// multiple of 16. For example, 0x0230 gives 0x23 & 2032 = 32, which is record 2 at
			// 2149056512-19724+32.
			c.V0 = c.V0>>4;
			c.V0 = c.V0&2032u;
			((PSMemory)m).WriteU16((uint)(c.S1+(uint)20u),(ushort)c.V1);
			c.V1 = (uint)2149056512u;
			c.V1 = (uint)(c.V1-(uint)19724u);
			c.S2 = c.V0+c.V1;
			c.A0 = (uint)2147942400u;
			c.A0 = (uint)((PSMemory)m).ReadU8((uint)(c.A0+(uint)13444u));
			c.V1 = (uint)((PSMemory)m).ReadU8((uint)(c.S2+(uint)12u));
			// The attack is active while the global byte counter at 2147942400+13444 lies in
			// [start, start+7), where start is record byte +12, and the halfword at
			// 2147942400+12134 is non-zero; for example, start 10 is active for counts 10 to 16.
			c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
			bool attackActive = false;
			if (c.V0 != 0)
			{
				c.V0 = c.V1+7u;
			}
			else
			{
				c.V0 = c.V1+7u;
				c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0)
				{
					c.V0 = (uint)2147942400u;
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.V0+(uint)12134u));
					attackActive = c.V0 != 0;
				}
			}
			// Outside the window, the entity is handed to the routine at 2149036828 and nothing
			// else is written.
			if (!attackActive)
			{
				c.A0 = c.S1;
				c.RA = (uint)2149037912u;
				Dispatcher.Call(c, m, 2149036828u);
			}
			else
			{
				c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)44u));
				// The halfword at entity+44 gates one-time setup: it is zero on first entry and
				// incremented at the end of this block, so later frames skip the setup.
				if (c.V0 == 0)
				{
					c.A0 = (uint)2149056512u;
					c.A0 = (uint)(c.A0-(uint)24512u);
					c.RA = (uint)2149037952u;
					// Calls the routine at 2149037088 with A0 = 2149056512-24512.
					Dispatcher.Call(c, m, 2149037088u);
					c.V1 = (uint)2149056512u;
					c.V1 = (uint)((PSMemory)m).ReadU32((uint)(c.V1-(uint)19688u));
					// Setup writes +84 = 0x8010 (the low half of 4294934544), +22 = 272 and +90 =
					// 100; when the flag word is non-zero, these become 0x8012, 296 and 102.
					c.V0 = (uint)4294934544u;
					((PSMemory)m).WriteU16((uint)(c.S1+(uint)84u),(ushort)c.V0);
					c.V0 = (uint)272u;
					((PSMemory)m).WriteU16((uint)(c.S1+(uint)22u),(ushort)c.V0);
					c.V0 = (uint)100u;
					if (c.V1 == 0)
					{
						((PSMemory)m).WriteU16((uint)(c.S1+(uint)90u),(ushort)c.V0);
					}
					else
					{
						((PSMemory)m).WriteU16((uint)(c.S1+(uint)90u),(ushort)c.V0);
						c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)84u));
						c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)90u));
						c.V0 = c.V0+2u;
						((PSMemory)m).WriteU16((uint)(c.S1+(uint)84u),(ushort)c.V0);
						c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)22u));
						c.V1 = c.V1+2u;
						((PSMemory)m).WriteU16((uint)(c.S1+(uint)90u),(ushort)c.V1);
						c.V0 = c.V0+24u;
						((PSMemory)m).WriteU16((uint)(c.S1+(uint)22u),(ushort)c.V0);
					}
					c.A0 = c.S1;
					c.A1 = (uint)0u;
					c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)22u));
					c.A2 = (uint)((PSMemory)m).ReadU16((uint)(c.S2+(uint)8u));
					c.V0 = (uint)393216u;
					((PSMemory)m).WriteU32((uint)(c.S1+(uint)52u),c.V0);
					// +22 then gains record halfword +8, so with flag zero and a record value of
					// 16 it ends at 288; A2 keeps that halfword for the call below.
					c.V1 = c.V1+c.A2;
					((PSMemory)m).WriteU16((uint)(c.S1+(uint)22u),(ushort)c.V1);
					c.V0 = (uint)2147942400u;
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.V0+(uint)13308u));
					c.V1 = (uint)48u;
					((PSMemory)m).WriteU8((uint)(c.S1+(uint)24u),(byte)c.V1);
					c.V0 = c.V0-2u;
					((PSMemory)m).WriteU16((uint)(c.S1+(uint)36u),(ushort)c.V0);
					c.RA = (uint)2149038084u;
					// Calls the routine at 2149037504 with A0 = entity, A1 = 0 and A2 = record
					// halfword +8.
					Dispatcher.Call(c, m, 2149037504u);
					c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.S1+(uint)44u));
					c.V0 = c.V0+1u;
					((PSMemory)m).WriteU16((uint)(c.S1+(uint)44u),(ushort)c.V0);
				}
				c.V0 = (uint)2147942400u;
				c.V0 = (uint)((PSMemory)m).ReadU8((uint)(c.V0+(uint)13444u));
				c.V1 = (uint)((PSMemory)m).ReadU8((uint)(c.S2+(uint)12u));
				// entity+172 receives the position inside the window, counter minus start; for
				// example, 13 - 10 = 3, and the value ranges over 0..6 while active.
				c.V0 = c.V0-c.V1;
				((PSMemory)m).WriteU8((uint)(c.S1+(uint)172u),(byte)c.V0);
				c.V1 = (uint)2147942400u;
				c.V1 = (uint)((int)(short)((PSMemory)m).ReadU16((uint)(c.V1+(uint)13354u)));
				c.V0 = (uint)1u;
				// Only when the signed halfword at 2147942400+13354 is 1 and the halfword at
				// +13352 equals record byte +13 is the function pointer at 2147745792-14372
				// called, twice: first with record halfword +10, then with 1600.
				if (c.V1 == c.V0)
				{
					c.V1 = (uint)2147942400u;
					c.V1 = (uint)((PSMemory)m).ReadU16((uint)(c.V1+(uint)13352u));
					c.V0 = (uint)((PSMemory)m).ReadU8((uint)(c.S2+(uint)13u));
					if (c.V1 == c.V0)
					{
						c.S0 = (uint)2147745792u;
						c.S0 = (uint)(c.S0-(uint)14372u);
						c.A0 = (uint)((PSMemory)m).ReadU16((uint)(c.S2+(uint)10u));
						c.V0 = (uint)((PSMemory)m).ReadU32(c.S0);
						c.RA = (uint)2149038196u;
						Dispatcher.Call(c, m, c.V0);
						// The pointer is re-read from the same word before the second call.
						c.V0 = (uint)((PSMemory)m).ReadU32(c.S0);
						c.A0 = (uint)1600u;
						c.RA = (uint)2149038212u;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				c.A0 = (uint)((PSMemory)m).ReadU32((uint)(c.S2+(uint)4u));
				c.A1 = (uint)((PSMemory)m).ReadU32(c.S2);
				c.V0 = (uint)2147745792u;
				c.V0 = (uint)((PSMemory)m).ReadU32((uint)(c.V0-(uint)14316u));
				c.RA = (uint)2149038240u;
				// Calls the function pointer at 2147745792-14316 with A0 = record word +4 and A1 =
				// record word +0; a negative V0 sends the entity to the routine at 2149036828.
				Dispatcher.Call(c, m, c.V0);
				if ((int)c.V0 < 0)
				{
					c.A0 = c.S1;
					c.RA = (uint)2149038256u;
					Dispatcher.Call(c, m, 2149036828u);
				}
				// These three copies from global state into +25, +28 and +34 run on every active
				// frame, including one in which the entity was just handed off above.
				c.V0 = (uint)2147942400u;
				c.V0 = (uint)((PSMemory)m).ReadU8((uint)(c.V0+(uint)13297u));
				((PSMemory)m).WriteU8((uint)(c.S1+(uint)25u),(byte)c.V0);
				c.V0 = (uint)2147942400u;
				c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.V0+(uint)13300u));
				((PSMemory)m).WriteU16((uint)(c.S1+(uint)28u),(ushort)c.V0);
				c.V0 = (uint)2147942400u;
				c.V0 = (uint)((PSMemory)m).ReadU16((uint)(c.V0+(uint)13306u));
				((PSMemory)m).WriteU16((uint)(c.S1+(uint)34u),(ushort)c.V0);
			}
			c.RA = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)28u));
			c.S2 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)24u));
			c.S1 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)20u));
			c.S0 = (uint)((PSMemory)m).ReadU32((uint)(c.SP+(uint)16u));
			c.SP = c.SP+32u;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170004_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170008_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_8017000C_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170010_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170014_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
        // function prototype: m8 GetWeaponId()
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetWeaponId_w0_004(CpuContext c, IMemory m)
		{
			// Returns 4 in V0, the return register, and touches nothing else.
			c.V0 = (uint)4u;
		}
        // function prototype: void EntityWeaponShieldSpell(Entity* entity)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityWeaponShieldSpell_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170024_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_ptr_80170028_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WeaponUnused2C_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WeaponUnused30_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WeaponUnused34_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WeaponUnused38_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WeaponUnused3C_w0_004(CpuContext c, IMemory m)
		{
			return;
		}
	}
}
