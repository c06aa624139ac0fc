DatabaseConnectionString	GjSRAG+xTbrPb2OZ93T4J+/zapCxtGA08JD/oaHrxO1ZjHpWHOpyg1MjjRYokvivTfEZpHhkCOuxjcfW+eHdUw==
LISOfficename	hQ6YUFyZSnHc4Eab9vp4LA==
UserUnitName	hBCaVdnCSeb5DEUi17k7Ow==
UserUnitOffice	uA6cCDM9sqdaC1xPzg/cRw==
UserUnitTel	jjOA747n7eRG+3XqG2Z/hw==
UserUnitWebUrl	PYTZTMCxHmSjfb4xqo+T6w==
DevCompany	Rer9LvAJdBLnWh8YaMuLdw==
Sysversion	nx6bwWeiNYKiC1b+ALuWEw==
