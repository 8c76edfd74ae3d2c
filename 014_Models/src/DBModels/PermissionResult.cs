/*
 * Carries the outcome of a permission check: whether access was granted, whether a user was
 * authenticated, and that user's record.
 */
namespace Models.DBModels
{
	public class PermissionResult
	{
		private bool _permission;

		private bool _isUserAuth;

		private sys_user_Model _authUser;

		public bool permission
		{
			get
			{
				return _permission;
			}
			set
			{
				_permission = value;
			}
		}

		public bool IsUserAuth
		{
			get
			{
				return _isUserAuth;
			}
			set
			{
				_isUserAuth = value;
			}
		}

		/// <summary>
		/// Not cleared or checked against IsUserAuth by this class.
		/// </summary>
		public sys_user_Model AuthUser
		{
			get
			{
				return _authUser;
			}
			set
			{
				_authUser = value;
			}
		}
	}
}
